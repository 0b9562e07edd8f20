/*
 * Records one observation of a job execution attempt for resource learning. It holds the pipeline
 * and image identity, input and parameter signatures with raw and bucketed size figures, and the
 * worker's hardware class, GPU model and provider. It also keeps what was reserved, the peaks
 * measured and the outcome with its failure dimension and class. The job and attempt links are
 * required, while the telemetry and script links are optional.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Privacy-bounded durable observation used by the resource learning estimator.
/// Stores only signatures, buckets, measurements, and bounded categorical values.
/// </summary>
public class PipelineResourceLearningHistory
{
    public Guid Id { get; set; }

    /// <summary>
    /// Optional here, unlike on PipelineStageResourceTelemetry, where the same link is required.
    /// </summary>
    public Guid? PipelineAttemptResourceTelemetryId { get; set; }
    public PipelineAttemptResourceTelemetry? PipelineAttemptResourceTelemetry { get; set; }

    public Guid JobId { get; set; }
    public Job Job { get; set; } = null!;

    public Guid JobExecutionAttemptId { get; set; }
    public JobExecutionAttempt JobExecutionAttempt { get; set; } = null!;

    public Guid? PipelineScriptId { get; set; }
    public PipelineScript? PipelineScript { get; set; }

    public string Pipeline { get; set; } = string.Empty;
    public string? ImageRepository { get; set; }
    public string? ImageTag { get; set; }
    public string? ImageDigest { get; set; }
    public string? RuntimeContractVersion { get; set; }

    public string? InputFeatureSignature { get; set; }
    public string? ParameterSignatureHash { get; set; }
    public string? SafeParameterFacetsJson { get; set; }
    public string? InputExtensionHistogramJson { get; set; }
    /// <summary>
    /// Each raw input measure has a matching Bucket column of the same type that holds its grouped
    /// value.
    /// </summary>
    public long? TotalInputBytes { get; set; }
    public int? InputFileCount { get; set; }
    public long? LargestInputFileBytes { get; set; }
    public long? TotalInputBytesBucket { get; set; }
    public int? InputFileCountBucket { get; set; }
    public long? LargestInputFileBytesBucket { get; set; }

    public string? WorkerHardwareClass { get; set; }
    public string? WorkerGpuModel { get; set; }
    public WorkerProvider Provider { get; set; }

    public ResourceLearningOutcomeKind OutcomeKind { get; set; }
    public ResourceLearningDimension FailureDimension { get; set; }
    public JobExecutionFailureClass FailureClass { get; set; }

    /// <summary>
    /// Reserved amounts always hold a value, while the peak figures below are nullable, so an
    /// unmeasured peak is null rather than 0.
    /// </summary>
    public int ReservedGpuCount { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public bool ReservedExclusiveGpu { get; set; }

    public long? PeakGpuVramBytes { get; set; }
    public long? PeakHostRamBytes { get; set; }
    public long? PeakScratchBytes { get; set; }
    public long? PeakOutputBytes { get; set; }
    public long? PeakWorkspaceBytes { get; set; }
    /// <summary>
    /// As an int of milliseconds this tops out at 2,147,483,647, about 24.8 days.
    /// </summary>
    public int? RuntimeDurationMs { get; set; }

    public string? EstimatorVersion { get; set; }
    public string? NotesJson { get; set; }
    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Null when the row has no expiry set.
    /// </summary>
    public DateTime? ExpiresAt { get; set; }
}
