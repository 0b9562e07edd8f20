using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Applies one durable reconciliation job whose lease has already been claimed by the repository.
/// This workflow boundary is intentionally infrastructure-agnostic: a worker can call it without
/// bypassing the broker transaction, in-batch recheck, repair idempotency, or audit rules.
/// </summary>
public interface IPermissionManagedFolderRepairService
{
    /// <summary>
    /// The caller must already hold the lease taken through TryLeaseAsync on the reconciliation
    /// repository.
    /// </summary>
    Task RepairAsync(
        PermissionManagedFolderReconciliationState state,
        DateTime repairedAtUtc,
        CancellationToken cancellationToken = default);
}
