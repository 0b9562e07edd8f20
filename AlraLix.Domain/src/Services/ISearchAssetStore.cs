/*
 * Write side of the search asset index: replaces a batch of asset documents, deletes them by
 * document id, by cluster or by location, refreshes one organization's authorization metadata, or
 * clears every asset.
 */
using System.Collections.Generic;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Services;

public interface ISearchAssetStore
{
    Task ReplaceAssetsAsync(
        IReadOnlyList<SearchAssetDocument> assets,
        CancellationToken cancellationToken = default);

    Task DeleteAssetsAsync(
        IReadOnlyCollection<string> assetDocumentIds,
        CancellationToken cancellationToken = default);

    Task DeleteAssetsByClusterAsync(Guid clusterId, CancellationToken cancellationToken = default);
    Task DeleteAssetsByLocationAsync(Guid locationId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same SearchAuthorizationMetadata type that ISearchAuthorizationMetadataProvider
    /// returns per organization id.
    /// </summary>
    Task RefreshOrganizationAuthorizationMetadataAsync(Guid organizationId,
        SearchAuthorizationMetadata metadata,
        CancellationToken cancellationToken = default);
    Task ClearAllAssetsAsync(CancellationToken cancellationToken = default);
}
