/*
 * Log file upload destination, shaped like the artifact upload target but carrying a log file
 * descriptor.
 */
namespace AlraLix.Contracts.Workers;

public class JobPipelineLogFileUploadTargetDto
{
    public bool IsMultipart { get; set; }

    public string? UploadUrl { get; set; }

    public string? UploadId { get; set; }

    public long PartSizeBytes { get; set; }

    public DateTimeOffset ExpiresAt { get; set; }

    public JobPipelineLogFileDto LogFile { get; set; } = new();
}
