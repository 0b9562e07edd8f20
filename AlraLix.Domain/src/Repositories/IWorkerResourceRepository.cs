/*
 * Records worker resource snapshots, with reads for the latest per worker, the latest across
 * workers since a time, and a bounded history.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerResourceRepository
{
    Task<WorkerResourceSnapshot?> GetLatestSnapshotAsync(Guid workerId, CancellationToken cancellationToken = default);
    /// <summary>
    /// observedAfterUtc limits which snapshots count when picking the latest ones.
    /// </summary>
    Task<IReadOnlyList<WorkerResourceSnapshot>> ListLatestSnapshotsAsync(DateTime observedAfterUtc, CancellationToken cancellationToken = default);
    /// <summary>
    /// maxPoints caps how many snapshots the history for the time range returns.
    /// </summary>
    Task<IReadOnlyList<WorkerResourceSnapshot>> ListHistoryAsync(
        Guid workerId,
        DateTime fromUtc,
        DateTime toUtc,
        int maxPoints,
        CancellationToken cancellationToken = default);
    Task AddSnapshotAsync(WorkerResourceSnapshot snapshot, CancellationToken cancellationToken = default);
}
