/*
 * Manages storage paths per worker and mount key, along with the last reported mount resources.
 * Paths change through direct add, update and remove methods, or through one mutation entry point
 * whose kinds are listed by the enum; blockers for a mount are checked at a caller-supplied time.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// These are the four mutation kinds that WorkerStoragePathMutation can carry.
/// </summary>
public enum WorkerStoragePathMutationKind
{
    Save,
    Remove,
    SetHeld,
    SetPriority,
}

public interface IWorkerStorageRepository
{
    Task<IReadOnlyList<WorkerStoragePath>> ListPathsAsync(Guid workerId, CancellationToken cancellationToken = default);
    Task<WorkerStoragePath?> GetPathAsync(Guid workerId, string mountKey, CancellationToken cancellationToken = default);
    Task AddPathAsync(WorkerStoragePath path, CancellationToken cancellationToken = default);
    Task UpdatePathAsync(WorkerStoragePath path, CancellationToken cancellationToken = default);
    Task RemovePathAsync(WorkerStoragePath path, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<WorkerStorageMountResource>> ListLatestMountsAsync(Guid workerId, CancellationToken cancellationToken = default);
    Task<WorkerStorageMountResource?> GetLastKnownMountAsync(Guid workerId, string mountKey, CancellationToken cancellationToken = default);
    /// <summary>
    /// Blockers are read for one mount key at the nowUtc the caller passes in.
    /// </summary>
    Task<WorkerStorageMutationBlockers> GetMutationBlockersAsync(
        Guid workerId,
        string mountKey,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// One entry point takes the whole mutation and returns a result object instead of throwing on
    /// a refused change.
    /// </summary>
    Task<WorkerStoragePathMutationResult> MutatePathAsync(
        WorkerStoragePathMutation mutation,
        CancellationToken cancellationToken = default);
}
