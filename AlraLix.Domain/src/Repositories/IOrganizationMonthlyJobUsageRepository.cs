/*
 * Tracks monthly job usage per organization and period start, together with the charges against
 * it. A job and its charge are committed in one call against expected monthly and lifetime usage
 * concurrency versions. Usage is otherwise updated with an expected version or reconciled from
 * charges.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationMonthlyJobUsageRepository
{
    Task<OrganizationMonthlyJobUsage?> GetAsync(
        Guid organizationId,
        DateTime periodStartUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// A charge is found by organization, requester user and idempotency key, so the key is scoped
    /// to that pair.
    /// </summary>
    Task<OrganizationMonthlyJobUsageCharge?> GetChargeByIdempotencyAsync(
        Guid organizationId,
        Guid requesterUserId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);
    Task AddUsageAsync(
        OrganizationMonthlyJobUsage usage,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// expectedLifetimeUsageConcurrencyVersion defaults to 0 and sits before the cancellation
    /// token, so callers that omit it pass 0.
    /// </summary>
    Task<OrganizationMonthlyJobChargeCommitResult> CommitJobAndChargeAsync(
        Job job,
        OrganizationMonthlyJobUsageCharge charge,
        long expectedUsageConcurrencyVersion,
        long expectedLifetimeUsageConcurrencyVersion = 0,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike AddUsageAsync, an update must state the concurrency version it expects.
    /// </summary>
    Task UpdateUsageAsync(
        OrganizationMonthlyJobUsage usage,
        long expectedConcurrencyVersion,
        CancellationToken cancellationToken = default);
    Task<OrganizationMonthlyJobUsage> ReconcileUsageFromChargesAsync(
        OrganizationMonthlyJobUsageReconciliation reconciliation,
        CancellationToken cancellationToken = default);
}
