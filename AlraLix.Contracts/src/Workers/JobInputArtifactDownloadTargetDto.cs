/*
 * Holds a download URL and the time when it expires.
 */
namespace AlraLix.Contracts.Workers;

public class JobInputArtifactDownloadTargetDto
{
    public string DownloadUrl { get; set; } = string.Empty;

    public DateTimeOffset DownloadUrlExpiresAt { get; set; }
}
