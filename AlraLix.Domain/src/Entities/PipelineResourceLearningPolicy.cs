using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Platform-controlled learning policy for a pipeline or a specific image digest.
/// Image-specific rows inherit unset values from their pipeline-wide parent.
/// </summary>
public class PipelineResourceLearningPolicy
{
    public Guid Id { get; set; }

    public string Pipeline { get; set; } = string.Empty;
    public Guid? PipelineScriptId { get; set; }
    public PipelineScript? PipelineScript { get; set; }
    /// <summary>
    /// Null for the pipeline-wide row and set for an image-specific row.
    /// </summary>
    public string? ImageDigest { get; set; }

    /// <summary>
    /// A new policy only observes until its mode is changed.
    /// </summary>
    public PipelineResourceLearningMode LearningMode { get; set; } = PipelineResourceLearningMode.ObserveOnly;

    public long ColdStartMinGpuVramBytes { get; set; }
    public long ColdStartRamBytes { get; set; }
    public long ColdStartScratchBytes { get; set; }
    /// <summary>
    /// By default a cold start asks for one GPU and one attempt.
    /// </summary>
    public bool ColdStartRequiresGpu { get; set; } = true;
    public int ColdStartGpuCount { get; set; } = 1;
    public bool ColdStartExclusiveGpu { get; set; }
    public int? ColdStartMaxRuntimeMinutes { get; set; }
    public int ColdStartMaxAttempts { get; set; } = 1;

    public int? MaxGpuCount { get; set; }
    public long? MaxMinGpuVramBytes { get; set; }
    public long? MaxRamBytes { get; set; }
    public long? MaxScratchBytes { get; set; }
    public int? MaxRuntimeMinutes { get; set; }

    /// <summary>
    /// Buffers are percents, not fractions: 15 on an 8 GiB peak adds 1.2 GiB, unless the MinBytes
    /// floor is larger.
    /// </summary>
    public decimal VramBufferPercent { get; set; } = 15;
    public decimal RamBufferPercent { get; set; } = 15;
    public decimal ScratchBufferPercent { get; set; } = 20;
    public long VramBufferMinBytes { get; set; }
    public long RamBufferMinBytes { get; set; }
    public long ScratchBufferMinBytes { get; set; }

    /// <summary>
    /// Growth factor between attempts: 1.5 turns a 4 GiB grant into 6 GiB. The MinStepBytes fields
    /// set a floor on each step.
    /// </summary>
    public decimal VramEscalationMultiplier { get; set; } = 1.5m;
    public decimal RamEscalationMultiplier { get; set; } = 1.5m;
    public decimal ScratchEscalationMultiplier { get; set; } = 1.5m;
    public long VramEscalationMinStepBytes { get; set; }
    public long RamEscalationMinStepBytes { get; set; }
    public long ScratchEscalationMinStepBytes { get; set; }
    public int MaxLearningAttempts { get; set; } = 2;

    /// <summary>
    /// The default of 1440 minutes is one day.
    /// </summary>
    public int PendingCapacityTimeoutMinutes { get; set; } = 1440;
    public bool AllowCloudBurstExploration { get; set; }

    /// <summary>
    /// True when <see cref="AdvancedPolicyJson"/> is the sole source of truth and the
    /// denormalised numeric columns are inert. False when the typed columns govern behaviour.
    /// No lossy projection between the two representations is ever performed.
    /// </summary>
    public bool UsesAdvancedPolicyJson { get; set; }

    /// <summary>
    /// Versioned JSON representation of the full advanced learning policy, including
    /// per-dimension/per-outcome-class buffer and escalation settings, Cloud Burst gates,
    /// artifact-retention overrides, and alerting thresholds. Null when unused.
    /// </summary>
    public string? AdvancedPolicyJson { get; set; }

    /// <summary>
    /// Nonsensitive summary of the last policy change, e.g.
    /// <c>{ "changedFields": ["maxGpuCount"], "reason": "...", "changedBy": "..." }</c>.
    /// No prior or new values that could encode sensitive parameters.
    /// </summary>
    public string? LastChangeSummaryJson { get; set; }

    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
}
