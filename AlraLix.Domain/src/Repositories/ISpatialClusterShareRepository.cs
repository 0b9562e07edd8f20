/*
 * Declares storage for shares of a spatial cluster to a subject, given by an OwnerType and a
 * subject id. Shares can be fetched, paged per cluster, added, updated and removed.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface ISpatialClusterShareRepository
{
    Task<SpatialClusterShare> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike GetByIdAsync, this finds a share by cluster plus subject type and subject id, without
    /// the share's own id.
    /// </summary>
    Task<SpatialClusterShare> GetAsync(
        Guid clusterId,
        OwnerType subjectType,
        Guid subjectId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SpatialClusterShare>> ListByClusterAsync(
        Guid clusterId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task AddAsync(SpatialClusterShare share, CancellationToken cancellationToken = default);

    Task UpdateAsync(SpatialClusterShare share, CancellationToken cancellationToken = default);

    Task RemoveAsync(SpatialClusterShare share, CancellationToken cancellationToken = default);
}
