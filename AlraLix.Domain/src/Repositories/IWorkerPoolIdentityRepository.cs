/*
 * Maintains worker pool identities. An identity is fetched or created from a seed, updated, and
 * can be renamed across references or moved to a new pool id.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerPoolIdentityRepository
{
    /// <summary>
    /// Unlike most getters here, the result is non-nullable.
    /// </summary>
    Task<WorkerPoolIdentity> GetOrCreateAsync(
        WorkerPoolIdentitySeed seed,
        CancellationToken cancellationToken = default);
    Task UpdateAsync(
        WorkerPoolIdentity identity,
        CancellationToken cancellationToken = default);
    Task UpdateDisplayNameReferencesAsync(
        Guid poolId,
        string displayName,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes old id, new id and display name; the result is nullable, so callers must handle a null
    /// identity.
    /// </summary>
    Task<WorkerPoolIdentity?> ReplacePoolIdAsync(
        Guid oldPoolId,
        Guid newPoolId,
        string displayName,
        CancellationToken cancellationToken = default);
}
