/*
 * Reports a failed job under a worker's lease, with a reason, a failure class defaulting to
 * PipelineFailed, and optional details JSON and telemetry.
 */
namespace AlraLix.Contracts.Workers;

public class FailJobRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public string Reason { get; set; } = string.Empty;

    /// <summary>
    /// Nullable, so the sender may leave retryability unspecified.
    /// </summary>
    public bool? IsRetryable { get; set; }

    public string FailureClass { get; set; } = "PipelineFailed";

    public string? DetailsJson { get; set; }

    public JobAttemptResourceTelemetryDto? ResourceTelemetry { get; set; }
}
