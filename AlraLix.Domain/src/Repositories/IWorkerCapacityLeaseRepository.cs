/*
 * Tracks capacity leases on workers. Every active-lease query takes nowUtc from the caller rather
 * than reading a clock. Leases are added, reduced or released per job, or released singly by lease
 * id with a reason.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerCapacityLeaseRepository
{
    Task<IReadOnlyList<WorkerCapacityLease>> ListActiveForWorkersAsync(
        IReadOnlyCollection<Guid> workerIds,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Counts active slots not yet reflected as of reflectedAtUtc, evaluated at nowUtc.
    /// </summary>
    Task<int> CountUnreflectedActiveSlotsForWorkerAsync(
        Guid workerId,
        DateTime reflectedAtUtc,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Finds an active lease by target worker, requesting worker, requesting pool and job together.
    /// </summary>
    Task<WorkerCapacityLease?> GetActiveForRequestAsync(
        Guid workerId,
        Guid requestingWorkerId,
        Guid requestingPoolId,
        Guid jobId,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);
    Task AddAsync(WorkerCapacityLease lease, CancellationToken cancellationToken = default);
    /// <summary>
    /// Each reserved byte amount is nullable, so one call can pass new values for only some
    /// resources.
    /// </summary>
    Task ReduceActiveForJobAsync(
        Guid workerId,
        Guid jobId,
        long? reservedRamBytes,
        long? reservedScratchBytes,
        long? reservedGpuVramBytes,
        DateTime updatedAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Works per worker and job; no lease id is passed.
    /// </summary>
    Task ReleaseActiveForJobAsync(
        Guid workerId,
        Guid jobId,
        DateTime releasedAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Works per lease id, also checked against worker and job; it records a reason, and its bool
    /// result has to be checked.
    /// </summary>
    Task<bool> ReleaseAsync(
        Guid workerId,
        Guid leaseId,
        Guid jobId,
        DateTime releasedAtUtc,
        string reason,
        CancellationToken cancellationToken = default);
}
