/*
 * Stores resource figures for one stage of a job execution attempt, under a required
 * PipelineAttemptResourceTelemetry row and linked to its job and attempt. It carries its own
 * copies of the pipeline, image, signature and worker hardware fields. It also records the stage's
 * key, position and plan identity, what was reserved, the peaks observed and its timing.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Bounded durable stage row linked to one job execution attempt.
/// </summary>
public class PipelineStageResourceTelemetry
{
    public Guid Id { get; set; }

    public Guid PipelineAttemptResourceTelemetryId { get; set; }
    public PipelineAttemptResourceTelemetry PipelineAttemptResourceTelemetry { get; set; } = null!;

    public Guid JobId { get; set; }
    public Job Job { get; set; } = null!;

    public Guid JobExecutionAttemptId { get; set; }
    public JobExecutionAttempt JobExecutionAttempt { get; set; } = null!;

    public Guid? PipelineScriptId { get; set; }
    public PipelineScript? PipelineScript { get; set; }

    public Guid? WorkerId { get; set; }
    public Worker? Worker { get; set; }

    public string Pipeline { get; set; } = string.Empty;
    public string? ImageDigest { get; set; }
    public string? RuntimeContractVersion { get; set; }

    public string? InputFeatureSignature { get; set; }
    public string? ParameterSignatureHash { get; set; }
    public string? SafeParameterFacetsJson { get; set; }

    public string? WorkerHardwareClass { get; set; }
    public string? WorkerGpuModel { get; set; }
    public WorkerProvider Provider { get; set; }

    public string StageKey { get; set; } = string.Empty;
    public string? StageDisplayName { get; set; }
    /// <summary>
    /// StageIndex always has a value, while StageCount is nullable, so a row can carry its position
    /// without a known total.
    /// </summary>
    public int StageIndex { get; set; }
    public int? StageCount { get; set; }
    public string? StagePlanIdentity { get; set; }

    public int ReservedGpuCount { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public bool ReservedExclusiveGpu { get; set; }

    /// <summary>
    /// A free string, not an enum, with an empty default.
    /// </summary>
    public string State { get; set; } = string.Empty;
    public long? PeakGpuVramBytes { get; set; }
    /// <summary>
    /// Per-GPU peaks kept as JSON next to the single PeakGpuVramBytes figure.
    /// </summary>
    public string? PeakGpuVramBytesByGpuJson { get; set; }
    public long? PeakHostRamBytes { get; set; }
    public long? PeakScratchBytes { get; set; }
    public long? PeakOutputBytes { get; set; }
    public long? PeakWorkspaceBytes { get; set; }
    /// <summary>
    /// As an int of milliseconds this tops out at about 24.8 days.
    /// </summary>
    public int? DurationMs { get; set; }
    public string? FailureMessage { get; set; }
    public DateTime? StartedAt { get; set; }
    public DateTime? CompletedAt { get; set; }
    /// <summary>
    /// CollectedAt and CreatedAt are both required and kept as separate times.
    /// </summary>
    public DateTime CollectedAt { get; set; }
    public DateTime CreatedAt { get; set; }
}
