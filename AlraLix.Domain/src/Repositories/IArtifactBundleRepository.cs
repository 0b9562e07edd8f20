/*
 * Persistence contract for artifact bundles. It covers single lookups with or without children,
 * adds, updates and removals, paged lists by location, and batch queries for zip building and zip
 * cleanup. AddWithArtifactsAsync takes the bundle and its file artifacts together in one call.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

public interface IArtifactBundleRepository
{
    Task<ArtifactBundle> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<ArtifactBundle> GetByIdWithChildrenAsync(Guid id, CancellationToken cancellationToken = default);
    Task AddAsync(ArtifactBundle bundle, CancellationToken cancellationToken = default);
    Task AddWithArtifactsAsync(ArtifactBundle bundle, IReadOnlyCollection<FileArtifact> artifacts, CancellationToken cancellationToken = default);
    Task UpdateAsync(ArtifactBundle bundle, CancellationToken cancellationToken = default);
    Task RemoveAsync(ArtifactBundle bundle, CancellationToken cancellationToken = default);
    /// <summary>
    /// The filter and paging arguments are nullable and default to null. CountByLocationAsync takes
    /// the same location and type filter, but no paging.
    /// </summary>
    Task<IReadOnlyList<ArtifactBundle>> ListByLocationAsync(Guid spatialLocationId, ArtifactBundleType? type = null, int? offset = null, int? limit = null, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ArtifactBundle>> ListByLocationWithHierarchyAsync(Guid spatialLocationId, ArtifactBundleListFilter filter, int? offset = null, int? limit = null, CancellationToken cancellationToken = default);
    Task<int> CountByLocationAsync(Guid spatialLocationId, ArtifactBundleType? type = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// stalePreparingBeforeUtc is a cutoff timestamp passed alongside the batch limit.
    /// </summary>
    Task<IReadOnlyList<ArtifactBundle>> ListPendingZipBuildsAsync(int limit, DateTime stalePreparingBeforeUtc, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike the zip build query, olderThanUtc here is nullable and comes before limit.
    /// </summary>
    Task<IReadOnlyList<ArtifactBundle>> ListZipCleanupCandidatesAsync(DateTime? olderThanUtc, int limit, CancellationToken cancellationToken = default);
}
