namespace AlraLix.Domain.Services;

/// <summary>
/// Reusable list/get/search abstraction over an asset's content storage — what nearly every agent
/// tool needs to inspect an asset's bytes without touching the database.
///
/// This interface unifies the two read-side object-storage paths that previously drifted apart
/// (MCP's <c>McpAssetStorageReader</c> and <c>AgentGraphRuntime</c>): bucket resolution
/// (<c>attachments:object-storage:default-bucket</c>) and the prefix-normalization that strips an
/// optional <c>{bucket}/{org}/{cluster}/</c> envelope back down to the logical <c>att/...</c> key.
///
/// It is deliberately read-only and namespaced to GENERAL storage operations: page rendering,
/// preview derivation and the like stay in their pipelines. Org/cluster scoping is enforced one
/// layer up (the FTS schema, or a prefix outside the acting scopes), not here.
/// </summary>
public interface IAssetStorageService
{
    /// <summary>True when an object exists at the (normalized) key, in the default bucket.</summary>
    Task<bool> ObjectExistsAsync(string key, CancellationToken cancellationToken = default);

    /// <summary>A short-lived browser-safe download URL for the (normalized) key.</summary>
    Task<PresignedUrl> CreatePresignedDownloadAsync(string key, string downloadName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Lists objects under the normalized prefix. <paramref name="limit"/> (when set) caps the
    /// page size; <paramref name="continuationToken"/> resumes from a prior page.
    /// </summary>
    Task<AssetListResult> ListObjectsAsync(string prefix, int? limit, string continuationToken,
        CancellationToken cancellationToken = default);
}
