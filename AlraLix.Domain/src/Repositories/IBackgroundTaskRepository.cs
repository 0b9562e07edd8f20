/*
 * Persistence contract for background tasks. It provides lookups by id, by type, or by type plus
 * correlation key, and batched lookups over many correlation keys. It also provides pending-work
 * queries filtered by type or lane with a stale-running cutoff, output cleanup candidates, adds,
 * heartbeat touches and updates.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IBackgroundTaskRepository
{
    Task<BackgroundTask> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<BackgroundTask> GetLatestByTypeAsync(BackgroundTaskType type, CancellationToken cancellationToken = default);
    /// <summary>
    /// Latest and Active lookups each come in three forms: by type, by type and one correlation
    /// key, and batched over a collection of keys.
    /// </summary>
    Task<BackgroundTask> GetLatestByTypeAndCorrelationAsync(BackgroundTaskType type, string correlationKey, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<BackgroundTask>> ListLatestByTypeAndCorrelationsAsync(BackgroundTaskType type, IReadOnlyCollection<string> correlationKeys, CancellationToken cancellationToken = default);
    Task<BackgroundTask> GetActiveByTypeAsync(BackgroundTaskType type, CancellationToken cancellationToken = default);
    Task<BackgroundTask> GetActiveByTypeAndCorrelationAsync(BackgroundTaskType type, string correlationKey, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<BackgroundTask>> ListActiveByTypeAndCorrelationsAsync(BackgroundTaskType type, IReadOnlyCollection<string> correlationKeys, CancellationToken cancellationToken = default);
    /// <summary>
    /// Each pending query takes a batch limit and a staleRunningBeforeUtc cutoff; the variants
    /// differ only in narrowing by type or by lane.
    /// </summary>
    Task<IReadOnlyList<BackgroundTask>> ListPendingAsync(int limit, DateTime staleRunningBeforeUtc, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<BackgroundTask>> ListPendingByTypeAsync(BackgroundTaskType type, int limit, DateTime staleRunningBeforeUtc, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<BackgroundTask>> ListPendingByLaneAsync(BackgroundTaskLane lane, int limit, DateTime staleRunningBeforeUtc, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<BackgroundTask>> ListOutputCleanupCandidatesAsync(DateTime? olderThanUtc, int limit, CancellationToken cancellationToken = default);
    Task AddAsync(BackgroundTask task, CancellationToken cancellationToken = default);
    Task AddRangeAsync(IReadOnlyCollection<BackgroundTask> tasks, CancellationToken cancellationToken = default);
    /// <summary>
    /// Needs only the task id and a timestamp, not a loaded BackgroundTask.
    /// </summary>
    Task TouchHeartbeatAsync(Guid taskId, DateTime heartbeatAtUtc, CancellationToken cancellationToken = default);
    Task UpdateAsync(BackgroundTask task, CancellationToken cancellationToken = default);
}
