/*
 * Request and response shapes for starting uploads of documents and artifact bundles, one file at
 * a time, in batches, or as a single archive, plus the follow-up messages that complete or cancel
 * a direct upload. Start requests describe each file by name, content type, byte size and an
 * optional SHA-256 checksum. The start response can carry a direct target, a session, or both. The
 * complete and cancel requests carry the same DirectUploadId and CompletionToken pair that a
 * DirectObjectUploadTargetDto holds.
 */
using System.Text.Json;

namespace AlraLix.Contracts.Spatial;

public class AdaptiveDocumentUploadStartRequest
{
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public string? FolderPath { get; set; }
    public string? OriginalFileName { get; set; }
    public string? DocumentType { get; set; }
    /// <summary>
    /// Any JSON value fits here without a fixed schema. Because it is nullable, leaving it out is a
    /// different input from setting ClearCustomMetadata, which is its own explicit flag.
    /// </summary>
    public JsonElement? CustomMetadata { get; set; }
    public bool ClearCustomMetadata { get; set; }
    public bool PreferResumable { get; set; }
    public Guid? PreviousVersionArtifactId { get; set; }
}

/// <summary>
/// The batch-level FolderPath, DocumentType and metadata sit beside the Files list, whose entries
/// carry only per-file name, type, size and checksum.
/// </summary>
public class AdaptiveDocumentBatchUploadStartRequest
{
    public List<AdaptiveDocumentUploadFileRequest> Files { get; set; } = new();
    public string? FolderPath { get; set; }
    public string? DocumentType { get; set; }
    public JsonElement? CustomMetadata { get; set; }
    public bool ClearCustomMetadata { get; set; }
}

public class AdaptiveDocumentUploadFileRequest
{
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
}

public class AdaptiveBundleUploadStartRequest
{
    public ArtifactBundleTypeDto BundleType { get; set; }
    public ModelDetailLevelDto? DetailLevel { get; set; }
    public string? DisplayName { get; set; }
    public DateTime? CapturedAt { get; set; }
    public bool PreferResumable { get; set; }
    public List<AdaptiveBundleUploadFileRequest> Files { get; set; } = new();
}

public class AdaptiveBundleUploadFileRequest
{
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public string? RelativePath { get; set; }
}

public class AdaptiveBundleArchiveUploadStartRequest
{
    public ArtifactBundleTypeDto BundleType { get; set; }
    public ModelDetailLevelDto? DetailLevel { get; set; }
    public string? DisplayName { get; set; }
    public DateTime? CapturedAt { get; set; }
    public string ArchiveFileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    /// <summary>
    /// A nullable bool, so leaving it unset can be told apart from an explicit false.
    /// </summary>
    public bool? StripSingleRootFolder { get; set; }
    public bool PreferResumable { get; set; }
}

public class AdaptiveUploadStartResponse
{
    /// <summary>
    /// Starts as "direct" when the object is built; nothing in the type ties this string to whether
    /// Direct or Session is filled in.
    /// </summary>
    public string Mode { get; set; } = "direct";
    public DirectObjectUploadTargetDto? Direct { get; set; }
    public ObjectUploadSessionDto? Session { get; set; }
}

public class DirectObjectUploadTargetDto
{
    public Guid DirectUploadId { get; set; }
    public Guid? BundleId { get; set; }
    public string CompletionToken { get; set; } = string.Empty;
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public string UploadUrl { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    /// <summary>
    /// A DateTimeOffset keeps the UTC offset with the expiry instant, unlike the DateTime
    /// CapturedAt fields in the bundle requests.
    /// </summary>
    public DateTimeOffset ExpiresAt { get; set; }
}

public class DirectObjectUploadCompleteRequest
{
    public Guid DirectUploadId { get; set; }
    public string CompletionToken { get; set; } = string.Empty;
}

public class DirectObjectUploadCancelRequest
{
    public Guid DirectUploadId { get; set; }
    public string CompletionToken { get; set; } = string.Empty;
    public string? Reason { get; set; }
}
