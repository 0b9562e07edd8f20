/*
 * Stores workers with lookups by id and token hash, plain and paged listing, and an add-or-update
 * write. Targeted updates cover operator notes, heartbeats, termination requests and going
 * offline.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IWorkerRepository
{
    Task<Worker?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<Worker?> GetByApiTokenHashAsync(string apiTokenHash, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Worker>> ListAsync(CancellationToken cancellationToken = default);
    Task<WorkerListPage> ListPageAsync(WorkerListQuery query, CancellationToken cancellationToken = default);
    Task AddOrUpdateAsync(Worker worker, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a nullable Worker, so callers must handle an unknown worker id.
    /// </summary>
    Task<Worker?> UpdateOperatorNotesAsync(Guid workerId, string? markdown, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the id and the new field values instead of a Worker entity; currentJobId is nullable.
    /// </summary>
    Task UpdateHeartbeatAsync(
        Guid workerId,
        WorkerStatus status,
        Guid? currentJobId,
        DateTime heartbeatAt,
        bool canAcceptJobs,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The caller supplies the request time.
    /// </summary>
    Task RequestTerminationAsync(
        Guid workerId,
        DateTime requestedAt,
        CancellationToken cancellationToken = default);
    Task SetOfflineAsync(Guid workerId, CancellationToken cancellationToken = default);
}
