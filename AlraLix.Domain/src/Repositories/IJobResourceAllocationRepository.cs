/*
 * Declares the storage contract for per-attempt job resource allocations. It covers lookups by
 * allocation id or attempt id, active listings for one worker or a batch of workers, adding and
 * upserting, reducing reserved RAM, scratch and GPU memory bytes, and releasing with a time and
 * reason.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IJobResourceAllocationRepository
{
    Task<JobResourceAllocation?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<JobResourceAllocation?> GetForAttemptAsync(Guid attemptId, CancellationToken cancellationToken = default);
    Task<JobResourceAllocation?> GetActiveForAttemptAsync(Guid attemptId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<JobResourceAllocation>> ListActiveForWorkerAsync(Guid workerId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Batch form of ListActiveForWorkerAsync that takes a collection of worker ids in one call.
    /// </summary>
    Task<IReadOnlyList<JobResourceAllocation>> ListActiveForWorkersAsync(IReadOnlyCollection<Guid> workerIds, CancellationToken cancellationToken = default);
    Task AddAsync(JobResourceAllocation allocation, CancellationToken cancellationToken = default);
    Task UpsertActiveForAttemptAsync(JobResourceAllocation allocation, CancellationToken cancellationToken = default);
    /// <summary>
    /// Each of the three byte amounts is a nullable long, and the caller supplies the update time
    /// instead of the method reading a clock. The bool result is the only outcome this method
    /// reports.
    /// </summary>
    Task<bool> ReduceActiveForAttemptAsync(
        Guid attemptId,
        long? reservedRamBytes,
        long? reservedScratchBytes,
        long? reservedGpuVramBytes,
        DateTime updatedAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// A release records a caller-supplied time and a reason string and returns no result.
    /// </summary>
    Task ReleaseForAttemptAsync(
        Guid attemptId,
        DateTime releasedAtUtc,
        string reason,
        CancellationToken cancellationToken = default);
}
