/*
 * Carries what a client sends to start uploading one archive for a bundle, with its type, name,
 * size, checksum and optional details.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleArchiveUploadStartRequest
{
    public ArtifactBundleTypeDto BundleType { get; set; }

    public string ArchiveFileName { get; set; } = string.Empty;

    /// <summary>
    /// Nullable, so a caller can still set it to null despite the default.
    /// </summary>
    public string? ContentType { get; set; } = "application/octet-stream";

    public ModelDetailLevelDto? DetailLevel { get; set; }
    public string? DisplayName { get; set; }
    public DateTime? CapturedAt { get; set; }
    public long SizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
}
