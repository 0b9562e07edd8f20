/*
 * Stores worker pool logins, which are found by id, by worker and pool pair, or by a login token
 * hash, and can be listed per worker, added, updated and deleted.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerPoolLoginRepository
{
    Task AddAsync(WorkerPoolLogin login, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<WorkerPoolLogin>> ListByWorkerIdAsync(Guid workerId, CancellationToken cancellationToken = default);
    Task<WorkerPoolLogin?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// The worker id and pool id together address one login.
    /// </summary>
    Task<WorkerPoolLogin?> GetByWorkerAndPoolAsync(Guid workerId, Guid poolId, CancellationToken cancellationToken = default);
    /// <summary>
    /// The lookup key is a hash string, not the token itself.
    /// </summary>
    Task<WorkerPoolLogin?> GetByLoginTokenHashAsync(string loginTokenHash, CancellationToken cancellationToken = default);
    Task UpdateAsync(WorkerPoolLogin login, CancellationToken cancellationToken = default);
    Task DeleteAsync(WorkerPoolLogin login, CancellationToken cancellationToken = default);
}
