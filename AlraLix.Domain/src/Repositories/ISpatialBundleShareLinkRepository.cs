/*
 * Declares storage for share links on spatial bundles. A link can be found by its Guid id or by
 * its string uid, and listed by bundle, document or folder with optional paging. A link's scope
 * items and its authorization snapshot can be replaced together in one call, guarded by the link's
 * expected concurrency version. Per-link backfill state is read with GetBackfillStateAsync,
 * created with AddBackfillStateAsync and changed with UpdateBackfillStateAsync.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ISpatialBundleShareLinkRepository
{
    Task<SpatialBundleShareLink> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// A second lookup key, the string uid, separate from the Guid id used by GetByIdAsync.
    /// </summary>
    Task<SpatialBundleShareLink> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SpatialBundleShareLink>> ListByBundleAsync(
        Guid artifactBundleId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SpatialBundleShareLink>> ListByDocumentAsync(
        Guid fileArtifactId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SpatialBundleShareLink>> ListByFolderAsync(
        Guid documentFolderId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task AddAsync(SpatialBundleShareLink shareLink, CancellationToken cancellationToken = default);

    Task UpdateAsync(SpatialBundleShareLink shareLink, CancellationToken cancellationToken = default);

    /// <summary>
    /// Replaces all scope items for a share link atomically.
    /// </summary>
    Task ReplaceScopeAsync(SpatialBundleShareLink shareLink, IReadOnlyList<SpatialBundleShareLinkScopeItem> scopeItems, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the authorization snapshot currently stored for the link, identified only by the
    /// link's id.
    /// </summary>
    Task<SpatialBundleShareLinkAuthorizationSnapshot> GetCurrentAuthorizationSnapshotAsync(
        Guid shareLinkId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically replaces the link's scope and its current authorization snapshot, guarded by
    /// <paramref name="expectedLinkConcurrencyVersion"/>.
    /// </summary>
    Task ReplaceScopeAndAuthorizationSnapshotAsync(
        SpatialBundleShareLink shareLink,
        IReadOnlyList<SpatialBundleShareLinkScopeItem> scopeItems,
        SpatialBundleShareLinkAuthorizationSnapshot authorizationSnapshot,
        long expectedLinkConcurrencyVersion,
        CancellationToken cancellationToken = default);

    Task<SpatialBundleShareLinkBackfillState> GetBackfillStateAsync(
        Guid shareLinkId,
        CancellationToken cancellationToken = default);

    Task AddBackfillStateAsync(
        SpatialBundleShareLinkBackfillState state,
        CancellationToken cancellationToken = default);

    Task UpdateBackfillStateAsync(
        SpatialBundleShareLinkBackfillState state,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes no offset or limit, unlike the other listings, so one call returns the whole backfill
    /// inventory.
    /// </summary>
    Task<IReadOnlyList<SpatialBundleShareLink>> ListAuthorizationBackfillInventoryAsync(
        CancellationToken cancellationToken = default);

    Task RemoveAsync(SpatialBundleShareLink shareLink, CancellationToken cancellationToken = default);
}
