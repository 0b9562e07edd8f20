/*
 * Gives one multipart part number its own upload URL and expiry time.
 */
namespace AlraLix.Contracts.Workers;

public class JobOutputArtifactUploadPartTargetDto
{
    public int PartNumber { get; set; }

    public string UploadUrl { get; set; } = string.Empty;

    public DateTimeOffset UploadUrlExpiresAt { get; set; }
}
