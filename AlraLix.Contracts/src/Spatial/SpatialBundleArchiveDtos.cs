/*
 * Data shapes for archive import status, the limits reported for archive uploads, and ZIP download
 * requests and responses for documents and bundles. None of these types holds logic.
 */
using System;
using System.Collections.Generic;

namespace AlraLix.Contracts.Spatial;

public class BundleArchiveImportStatusDto
{
    public Guid TaskId { get; set; }
    public Guid BundleId { get; set; }
    /// <summary>
    /// Status here is a string defaulting to empty, unlike the ZIP download responses, which use an
    /// enum.
    /// </summary>
    public string Status { get; set; } = string.Empty;
    public string ArchiveFileName { get; set; } = string.Empty;
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
}

public class BundleArchiveUploadSupportResponse
{
    public bool Enabled { get; set; }
    public bool AllowEncryptedArchives { get; set; }
    public bool StripSingleRootFolderByDefault { get; set; }
    public int MaxEntries { get; set; }
    public int MaxPathLength { get; set; }
    public long MaxArchiveSizeBytes { get; set; }
    public long MaxExpandedSizeBytes { get; set; }
    public long MaxEntrySizeBytes { get; set; }
    /// <summary>
    /// MaxCompressionRatio is a decimal, unlike the integer and long limits beside it, so a
    /// fractional ratio such as 2.5 can be expressed.
    /// </summary>
    public decimal MaxCompressionRatio { get; set; }
    public List<BundleArchiveFormatSupportDto> SupportedFormats { get; set; } = new();
}

public class DocumentZipDownloadRequest
{
    /// <summary>
    /// DocumentIds is nullable, while ArtifactIds below defaults to an empty array. An absent list
    /// therefore reads as null in one request and as empty in the other.
    /// </summary>
    public IReadOnlyList<Guid>? DocumentIds { get; set; }
}

public class BundleZipDownloadRequest
{
    public IReadOnlyList<Guid> ArtifactIds { get; set; } = Array.Empty<Guid>();
}

/// <summary>
/// Has the same fields as BundleZipDownloadResponse except LastAccessedAtUtc.
/// </summary>
public class DocumentFolderZipDownloadResponse
{
    public BundleZipPreparationStatusDto Status { get; set; }
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public long? ArchiveSizeBytes { get; set; }
    public DateTime? PreparedAtUtc { get; set; }
    public DateTime? StatusUpdatedAtUtc { get; set; }
    public string? DownloadUrl { get; set; }
    public DateTimeOffset? ExpiresAt { get; set; }
    public string? FileName { get; set; }
    public string? Error { get; set; }
}
