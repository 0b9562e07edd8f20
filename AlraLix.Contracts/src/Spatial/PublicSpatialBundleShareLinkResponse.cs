/*
 * Response shapes for opening a public share link to spatial content. The top-level response
 * describes the link and, optionally, one bundle through BundleId, Version, DetailLevel and Files.
 * It also lists the shared bundles, folders, documents and annotations that the link exposes.
 * Annotations carry their own linked documents and optional volume, and document links reuse the
 * presigned download shape.
 */
namespace AlraLix.Contracts.Spatial;

public class PublicSpatialBundleShareLinkResponse
{
    /// <summary>
    /// Uid identifies the share link itself; BundleId and LocationId are nullable because a link
    /// need not point at a single bundle.
    /// </summary>
    public string Uid { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public Guid? BundleId { get; set; }
    public Guid? LocationId { get; set; }
    public int Version { get; set; }
    public ModelDetailLevelDto? DetailLevel { get; set; }
    public DateTime? CapturedAt { get; set; }
    public DateTime CreatedAt { get; set; }
    public bool PasswordRequired { get; set; }
    public DateTime? ExpiresAt { get; set; }
    /// <summary>
    /// Files is nullable with no default, unlike the four lists below, which start as empty arrays
    /// and so serialize as empty rather than null.
    /// </summary>
    public IReadOnlyList<BundleFilePresignedDownloadResponse>? Files { get; set; }
    public IReadOnlyList<PublicSpatialSharedBundleResponse> Bundles { get; set; } = Array.Empty<PublicSpatialSharedBundleResponse>();
    public IReadOnlyList<PublicSpatialSharedFolderResponse> Folders { get; set; } = Array.Empty<PublicSpatialSharedFolderResponse>();
    public IReadOnlyList<PublicSpatialSharedDocumentResponse> Documents { get; set; } = Array.Empty<PublicSpatialSharedDocumentResponse>();
    public IReadOnlyList<PublicSpatialSharedAnnotationResponse> Annotations { get; set; } = Array.Empty<PublicSpatialSharedAnnotationResponse>();
}

public class PublicSpatialSharedBundleResponse
{
    public Guid BundleId { get; set; }
    public Guid LocationId { get; set; }
    public int Version { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public ModelDetailLevelDto? DetailLevel { get; set; }
    public DateTime? CapturedAt { get; set; }
    public DateTime CreatedAt { get; set; }
    public IReadOnlyList<BundleFilePresignedDownloadResponse>? Files { get; set; }
}

public class PublicSpatialSharedDocumentResponse
{
    public Guid DocumentId { get; set; }
    public string? OriginalFileName { get; set; }
    public string ContentType { get; set; } = string.Empty;
    public string? DocumentType { get; set; }
    public long SizeBytes { get; set; }
    public DateTime CreatedAt { get; set; }
    public Guid? ClusterId { get; set; }
    public Guid? LocationId { get; set; }
    public string? FolderPath { get; set; }
    /// <summary>
    /// Null when the document carries no download link.
    /// </summary>
    public PublicSpatialSharedDocumentLinkResponse? Link { get; set; }
}

/// <summary>
/// Inherits URL, delivery mode, expiry, file name and range support from the download response and
/// adds a thumbnail URL.
/// </summary>
public class PublicSpatialSharedDocumentLinkResponse : PresignedDownloadResponse
{
    public string? ThumbnailUrl { get; set; }
}

public class PublicSpatialSharedFolderResponse
{
    public Guid FolderId { get; set; }
    public string Path { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// ScopeType and ScopeId together name the owner the folder belongs to; Path gives its place
    /// and DocumentCount the number of documents inside it.
    /// </summary>
    public DocumentFolderScopeTypeDto ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public int DocumentCount { get; set; }
}

public class PublicSpatialSharedAnnotationResponse
{
    public Guid AnnotationId { get; set; }
    public Guid LocationId { get; set; }
    public string Title { get; set; } = string.Empty;
    public string? Body { get; set; }
    public string Category { get; set; } = "info";
    public string Status { get; set; } = "open";
    public string? Priority { get; set; }
    public string? Color { get; set; }
    /// <summary>
    /// Position starts as a new instance, so a shared annotation never serializes with a null
    /// position by default.
    /// </summary>
    public AnnotationPositionDto Position { get; set; } = new();
    public string AltitudeMode { get; set; } = "clampToSurface";
    public AnnotationSavedViewDto? SavedView { get; set; }
    public AnnotationNormalDto? Normal { get; set; }
    public string GeometryType { get; set; } = "point";
    /// <summary>
    /// Each inner list holds one coordinate's components. Entries are nullable, so a component can
    /// be absent without breaking the list structure.
    /// </summary>
    public List<List<double?>> Coordinates { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    /// <summary>
    /// Null when the annotation has no volume definition attached.
    /// </summary>
    public PublicSpatialSharedVolumeResponse? Volume { get; set; }
    public IReadOnlyList<PublicSpatialSharedDocumentResponse> Documents { get; set; } = Array.Empty<PublicSpatialSharedDocumentResponse>();
}
