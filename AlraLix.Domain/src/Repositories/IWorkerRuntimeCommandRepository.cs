/*
 * Queues runtime commands per worker. Commands are claimed in batches with a redelivery delay,
 * read by id or as a completed result, and updated.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerRuntimeCommandRepository
{
    Task AddAsync(WorkerRuntimeCommand command, CancellationToken cancellationToken = default);
    /// <summary>
    /// Claiming takes nowUtc and a redeliveryDelay from the caller and returns at most limit
    /// commands.
    /// </summary>
    Task<IReadOnlyList<WorkerRuntimeCommand>> ClaimPendingForWorkerAsync(
        Guid workerId,
        DateTime nowUtc,
        TimeSpan redeliveryDelay,
        int limit,
        CancellationToken cancellationToken = default);
    Task<WorkerRuntimeCommand?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Matches the command id together with the worker id and a controlType string.
    /// </summary>
    Task<WorkerRuntimeCommand?> GetCompletedResultAsync(
        Guid id,
        Guid workerId,
        string controlType,
        CancellationToken cancellationToken = default);
    Task UpdateAsync(WorkerRuntimeCommand command, CancellationToken cancellationToken = default);
}
