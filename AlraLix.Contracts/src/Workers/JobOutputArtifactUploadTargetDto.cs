/*
 * Output artifact upload destination with nullable UploadUrl and UploadId alongside the
 * IsMultipart flag, part size and expiry.
 */
namespace AlraLix.Contracts.Workers;

public class JobOutputArtifactUploadTargetDto
{
    public bool IsMultipart { get; set; }

    public string? UploadUrl { get; set; }

    public string? UploadId { get; set; }

    public long PartSizeBytes { get; set; }

    public DateTimeOffset ExpiresAt { get; set; }

    public JobOutputArtifactDto Artifact { get; set; } = new();
}
