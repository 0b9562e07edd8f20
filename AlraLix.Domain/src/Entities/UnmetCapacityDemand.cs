/*
 * Holds one job's capacity requirement with its evaluation schedule and resolution fields. It
 * links to a required Job and, through nullable ids with navigation properties, to an optional
 * estimate, execution attempt and pipeline script. GPU models, tags, unmet dimensions and provider
 * lists are kept as JSON text that this class never parses.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class UnmetCapacityDemand
{
    public Guid Id { get; set; }
    public Guid JobId { get; set; }
    public Job Job { get; set; } = null!;
    public Guid? JobResourceEstimateId { get; set; }
    public JobResourceEstimate? JobResourceEstimate { get; set; }
    public Guid? JobExecutionAttemptId { get; set; }
    public JobExecutionAttempt? JobExecutionAttempt { get; set; }
    public Guid? PipelineScriptId { get; set; }
    public PipelineScript? PipelineScript { get; set; }

    public UnmetCapacityDemandStatus Status { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to the literal "default", the same starting value as Worker.CapabilityClass, so
    /// unset classes on both rows hold equal strings.
    /// </summary>
    public string CapabilityClass { get; set; } = "default";
    public bool RequiresGpu { get; set; }
    public int RequiredGpuCount { get; set; }
    public long RequiredMinGpuVramBytes { get; set; }
    public long RequiredRamBytes { get; set; }
    public long RequiredScratchBytes { get; set; }
    public bool RequiredExclusiveGpu { get; set; }
    public string? RequiredGpuModelsJson { get; set; }
    public string? RequiredGpuTagsJson { get; set; }
    public int? RequiredMaxRuntimeMinutes { get; set; }
    public string? UnmetDimensionsJson { get; set; }
    public string? PermittedProvidersJson { get; set; }
    public string? DisallowedProvidersJson { get; set; }
    public string? ProviderDecisionsJson { get; set; }
    /// <summary>
    /// A new instance starts as TemporarilyUnavailable unless another kind is assigned.
    /// </summary>
    public CapacityBlockerKind BlockerKind { get; set; } = CapacityBlockerKind.TemporarilyUnavailable;
    public string UserMessage { get; set; } = string.Empty;
    public string? AdminMessage { get; set; }
    /// <summary>
    /// The first-seen, last-evaluated and next-evaluation times are non-nullable, so every row
    /// carries a schedule; ExpiresAt and ResolvedAt stay null until set.
    /// </summary>
    public DateTime FirstSeenAt { get; set; }
    public DateTime LastEvaluatedAt { get; set; }
    public DateTime NextEvaluationAt { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public DateTime? ResolvedAt { get; set; }
    public string? ResolutionReason { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
