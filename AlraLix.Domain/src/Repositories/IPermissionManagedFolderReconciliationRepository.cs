/*
 * Declares persistence for managed folder reconciliation states, which are found by organization
 * and idempotency key, listed when ready or when blocking a folder, added and updated. Leasing,
 * success and retryable failure each take the concurrency version the caller expects.
 * MarkFailedAsync takes only the id, time and error. Every time value is supplied by the caller.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionManagedFolderReconciliationRepository
{
    Task<PermissionManagedFolderReconciliationState?> GetByIdempotencyKeyAsync(
        Guid organizationId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the current time as a parameter, so readiness is judged against the caller's clock,
    /// and returns at most limit states.
    /// </summary>
    Task<IReadOnlyList<PermissionManagedFolderReconciliationState>> ListReadyAsync(
        DateTime nowUtc,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Filters by document folder id alone, with no organization parameter.
    /// </summary>
    Task<IReadOnlyList<PermissionManagedFolderReconciliationState>> ListBlockingForFolderAsync(
        Guid documentFolderId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The lease window is passed as two explicit UTC times. The result is a nullable state, so
    /// callers must handle a lease that is not returned.
    /// </summary>
    Task<PermissionManagedFolderReconciliationState?> TryLeaseAsync(
        Guid stateId,
        long expectedConcurrencyVersion,
        DateTime leasedAtUtc,
        DateTime leaseExpiresAtUtc,
        CancellationToken cancellationToken = default);
    Task MarkSucceededAsync(
        Guid stateId,
        long expectedConcurrencyVersion,
        DateTime completedAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes both the failure time and the time at which a retry is due, plus the error text.
    /// </summary>
    Task MarkRetryableFailureAsync(
        Guid stateId,
        long expectedConcurrencyVersion,
        DateTime failedAtUtc,
        DateTime retryAtUtc,
        string error,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        PermissionManagedFolderReconciliationState state,
        CancellationToken cancellationToken = default);

    Task UpdateAsync(
        PermissionManagedFolderReconciliationState state,
        CancellationToken cancellationToken = default);

    Task MarkFailedAsync(
        Guid stateId,
        DateTime failedAtUtc,
        string error,
        CancellationToken cancellationToken = default);
}
