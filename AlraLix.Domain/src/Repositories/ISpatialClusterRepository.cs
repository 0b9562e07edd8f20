/*
 * Declares storage for spatial clusters: add, update and remove single clusters, fetch by id, and
 * count or list the clusters of one owner, given by an OwnerType and an owner id.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface ISpatialClusterRepository
{
    Task<SpatialCluster> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    Task AddAsync(SpatialCluster cluster, CancellationToken cancellationToken = default);

    Task UpdateAsync(SpatialCluster cluster, CancellationToken cancellationToken = default);

    Task RemoveAsync(SpatialCluster cluster, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes no search argument, so this count cannot be narrowed by the search text that
    /// ListByOwnerAsync accepts.
    /// </summary>
    Task<int> CountByOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// sortDesc defaults to true, so a caller that passes no sort arguments asks for descending
    /// order.
    /// </summary>
    Task<IReadOnlyList<SpatialCluster>> ListByOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
}
