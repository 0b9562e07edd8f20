/*
 * Names the worker and lease for an input artifact download URL request.
 */
namespace AlraLix.Contracts.Workers;

public class CreateJobInputArtifactDownloadUrlRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }
}
