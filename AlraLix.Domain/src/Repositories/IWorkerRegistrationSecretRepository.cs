/*
 * Keeps worker registration secrets, which are looked up by id or by a hash string and can be
 * listed, added and updated.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerRegistrationSecretRepository
{
    Task AddAsync(WorkerRegistrationSecret secret, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<WorkerRegistrationSecret>> ListAsync(CancellationToken cancellationToken = default);
    Task<WorkerRegistrationSecret?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Callers must hash the presented secret first; the raw value is not a key.
    /// </summary>
    Task<WorkerRegistrationSecret?> GetBySecretHashAsync(string secretHash, CancellationToken cancellationToken = default);
    Task UpdateAsync(WorkerRegistrationSecret secret, CancellationToken cancellationToken = default);
}
