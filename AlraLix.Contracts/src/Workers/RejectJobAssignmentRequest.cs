/*
 * Sent when a worker turns down an assignment: it names the lease, a reason, a failure class and
 * optional resource telemetry.
 */
namespace AlraLix.Contracts.Workers;

public class RejectJobAssignmentRequest
{
    public Guid WorkerId { get; set; }
    public Guid LeaseId { get; set; }
    public string Reason { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to WorkerRejected when not set.
    /// </summary>
    public string FailureClass { get; set; } = "WorkerRejected";
    public JobAttemptResourceTelemetryDto? ResourceTelemetry { get; set; }
}
