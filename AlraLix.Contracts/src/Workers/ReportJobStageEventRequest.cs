/*
 * Carries one job stage event from a worker: the event name, lease and optional attempt, an
 * ordering sequence, stage position and progress, message, metadata, a stage plan and telemetry.
 */
namespace AlraLix.Contracts.Workers;

public class ReportJobStageEventRequest
{
    /// <summary>
    /// Defaults to pix-stage-v1 when not set.
    /// </summary>
    public string Version { get; set; } = "pix-stage-v1";
    public string Event { get; set; } = string.Empty;
    public Guid WorkerId { get; set; }
    public Guid LeaseId { get; set; }
    public Guid? AttemptId { get; set; }
    public long? Sequence { get; set; }
    public string? StageKey { get; set; }
    public string? DisplayName { get; set; }
    /// <summary>
    /// Index and Total are both nullable, so an event may give neither of them.
    /// </summary>
    public int? Index { get; set; }
    public int? Total { get; set; }
    public double? Progress { get; set; }
    public DateTime? OccurredAt { get; set; }
    public string? Message { get; set; }
    public string? MetadataJson { get; set; }
    public IReadOnlyList<JobStagePlanItemDto>? Stages { get; set; }
    public JobStageResourceTelemetryDto? Telemetry { get; set; }
}
