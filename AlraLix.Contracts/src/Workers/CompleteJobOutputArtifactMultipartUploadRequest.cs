/*
 * Finishes a multipart upload of one output artifact under a worker's lease, giving the upload id
 * and each part's number and ETag.
 */
namespace AlraLix.Contracts.Workers;

public class CompleteJobOutputArtifactMultipartUploadRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public JobOutputArtifactDto Artifact { get; set; } = new();

    public string UploadId { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to an empty array rather than null.
    /// </summary>
    public IReadOnlyList<JobOutputArtifactUploadPartResultDto> Parts { get; set; } = Array.Empty<JobOutputArtifactUploadPartResultDto>();
}
