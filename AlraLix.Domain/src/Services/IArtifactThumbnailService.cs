using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Services;

/// <summary>
/// Generates and serves small (and optionally larger) preview WebPs for lightweight grid
/// surfaces (assets list, asset detail cards, board header thumbnails, etc.). The thumbnail is
/// produced lazily on first request rather than at upload time, so the asset/board upload pipelines
/// stay unaffected — and any thumbnail generation failure simply means the client falls back to
/// its existing icon, never breaking the list or board.
/// </summary>
public interface IArtifactThumbnailService
{
    /// <summary>True when thumbnail generation is plausible for this content type — images today
    /// (raster via magick, SVG via the worker's librsvg).</summary>
    bool CanGenerate(string contentType, string objectKey);

    /// <summary>
    /// Generates thumbnails for the given artifact and uploads them under
    /// <c>att/thumb/{storageKeyPrefix}/{name}</c>. Returns the thumbnail actually uploaded, or
    /// <c>null</c> when generation isn't possible for this artifact (caller should fall back to
    /// the icon). Errors are logged and swallowed — this must never propagate up into an upload
    /// that already succeeded.
    /// </summary>
    Task<ArtifactThumbnail?> TryGenerateAsync(string bucket, string objectKey, string contentType,
        CancellationToken cancellationToken = default, bool forceRegenerate = false);

    /// <summary>
    /// Returns the thumbnail key for an existing artifact, generating it on demand when missing.
    /// Used by the lazy endpoint; subsequent calls hit the cached object directly.
    /// </summary>
    Task<ArtifactThumbnail?> TryGetAsync(string bucket, string objectKey, string contentType,
        ArtifactThumbnailSize size = ArtifactThumbnailSize.Small, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes the thumbnail object if it exists. Safe to call for assets that never had one.
    /// </summary>
    Task DeleteAsync(string bucket, string objectKey, CancellationToken cancellationToken = default);
}
