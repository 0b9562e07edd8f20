/*
 * Reports a job as complete under a worker's lease, with an optional output bundle, optional
 * telemetry and an output artifact list that defaults to empty.
 */
namespace AlraLix.Contracts.Workers;

public class CompleteJobRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public Guid? OutputBundleId { get; set; }

    public JobAttemptResourceTelemetryDto? ResourceTelemetry { get; set; }

    public IReadOnlyList<JobOutputArtifactDto> OutputArtifacts { get; set; } = Array.Empty<JobOutputArtifactDto>();
}
