/*
 * Tracks resource count usage per organization and reservations against it, keyed by idempotency
 * key. Adding or updating a reservation and committing a deletion each take an expected usage
 * concurrency version. Add and update return the usage entity after the change, and reconciliation
 * takes a reconciliation object and returns the usage.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationResourceCountRepository
{
    Task<OrganizationResourceCountUsage?> GetUsageAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Looked up by organization and idempotency key, so the same key under different organizations
    /// means separate lookups.
    /// </summary>
    Task<OrganizationResourceCountReservation?> GetReservationAsync(
        Guid organizationId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);
    Task<OrganizationResourceCountUsage> AddReservationAsync(
        OrganizationResourceCountReservation reservation,
        long expectedUsageConcurrencyVersion,
        CancellationToken cancellationToken = default);
    Task<OrganizationResourceCountUsage> UpdateReservationAsync(
        OrganizationResourceCountReservation reservation,
        long expectedUsageConcurrencyVersion,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a deletion result type instead of the usage entity.
    /// </summary>
    Task<OrganizationResourceCountDeletionResult> CommitDeletionAsync(
        OrganizationResourceCountDeletion deletion,
        long expectedUsageConcurrencyVersion,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike the other changes, reconciliation takes no expected usage concurrency version.
    /// </summary>
    Task<OrganizationResourceCountUsage> ReconcileAsync(
        OrganizationResourceCountReconciliation reconciliation,
        CancellationToken cancellationToken = default);
}
