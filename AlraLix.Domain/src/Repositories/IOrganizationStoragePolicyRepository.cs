/*
 * Declares storage for per-pool limit overrides, usage records and reservations, each addressed by
 * organization id and storage pool. The reads return nullable entities, so callers must handle the
 * case where no row exists. The writes return only a Task.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IOrganizationStoragePolicyRepository
{
    Task<OrganizationStorageLimitOverride?> GetOverrideAsync(
        Guid organizationId,
        OrganizationStoragePool pool,
        CancellationToken cancellationToken = default);

    Task<OrganizationStorageUsage?> GetUsageAsync(
        Guid organizationId,
        OrganizationStoragePool pool,
        CancellationToken cancellationToken = default);

    Task AddOrUpdateOverrideAsync(
        OrganizationStorageLimitOverride limitOverride,
        CancellationToken cancellationToken = default);

    Task AddUsageAsync(
        OrganizationStorageUsage usage,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a single reconciliation object and returns a nullable usage record.
    /// </summary>
    Task<OrganizationStorageUsage?> ReconcileUsageAsync(
        OrganizationStorageUsageReconciliation reconciliation,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Reservations are looked up by organization, pool and an idempotency key string together, so
    /// the same key in another pool is a different lookup.
    /// </summary>
    Task<OrganizationStorageReservation?> GetReservationAsync(
        Guid organizationId,
        OrganizationStoragePool pool,
        string idempotencyKey,
        CancellationToken cancellationToken = default);

    Task AddReservationAsync(
        OrganizationStorageReservation reservation,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Receives the reservation and the usage record in one call, along with the usage concurrency
    /// version the caller expects to find stored.
    /// </summary>
    Task UpdateReservationAndUsageAsync(
        OrganizationStorageReservation reservation,
        OrganizationStorageUsage usage,
        long expectedUsageConcurrencyVersion,
        CancellationToken cancellationToken = default);
}
