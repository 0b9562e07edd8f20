/*
 * Stores spatial locations with single and batched id lookups, add, update and remove. Locations
 * can be listed for one cluster or for many clusters with the same search, sort and paging
 * options. Locations can also be counted per owner type and owner id.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface ISpatialLocationRepository
{
    Task<SpatialLocation?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<SpatialLocation>> ListByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);
    Task AddAsync(SpatialLocation location, CancellationToken cancellationToken = default);
    Task UpdateAsync(SpatialLocation location, CancellationToken cancellationToken = default);
    Task RemoveAsync(SpatialLocation location, CancellationToken cancellationToken = default);
    /// <summary>
    /// sortDesc defaults to true; search, sortBy, offset and limit all default to null.
    /// </summary>
    Task<IReadOnlyList<SpatialLocation>> ListByClusterAsync(
        Guid clusterId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Has the same filter, sort and paging parameters as ListByClusterAsync but takes a collection
    /// of cluster ids.
    /// </summary>
    Task<IReadOnlyList<SpatialLocation>> ListByClustersAsync(
        IReadOnlyCollection<Guid> clusterIds,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task<int> CountByOwnerAsync(OwnerType ownerType, Guid ownerId, CancellationToken cancellationToken = default);
}
