/*
 * Completes a pipeline log file upload under a worker's lease, with the log file descriptor, an
 * upload id and any part numbers with their ETags.
 */
namespace AlraLix.Contracts.Workers;

public class CompleteJobPipelineLogFileUploadRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public JobPipelineLogFileDto LogFile { get; set; } = new();

    /// <summary>
    /// UploadId is nullable here, unlike in the artifact multipart request.
    /// </summary>
    public string? UploadId { get; set; }

    public IReadOnlyList<JobOutputArtifactUploadPartResultDto> Parts { get; set; } = Array.Empty<JobOutputArtifactUploadPartResultDto>();
}
