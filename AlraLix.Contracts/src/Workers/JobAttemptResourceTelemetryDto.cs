/*
 * Resource and timing telemetry for one job attempt. It covers input and output counts and sizes,
 * peak memory, scratch, output and workspace use, phase durations, exit details and per-stage
 * entries.
 */
namespace AlraLix.Contracts.Workers;

public class JobAttemptResourceTelemetryDto
{
    /// <summary>
    /// Every member is nullable, so a report can leave out any measurement it did not take.
    /// </summary>
    public DateTime? CollectedAt { get; set; }

    public int? InputFileCount { get; set; }

    public long? TotalInputBytes { get; set; }

    public long? LargestInputFileBytes { get; set; }

    public string? InputExtensionHistogramJson { get; set; }

    public int? OutputFileCount { get; set; }

    public long? TotalOutputBytes { get; set; }

    public long? LargestOutputFileBytes { get; set; }

    public long? PeakGpuVramBytes { get; set; }

    /// <summary>
    /// Peak VRAM keyed by a per-GPU string, alongside the single PeakGpuVramBytes value above.
    /// </summary>
    public IReadOnlyDictionary<string, long>? PeakGpuVramBytesByGpu { get; set; }

    public long? PeakHostRamBytes { get; set; }

    public long? PeakScratchBytes { get; set; }

    public long? PeakOutputBytes { get; set; }

    public long? PeakWorkspaceBytes { get; set; }

    /// <summary>
    /// Durations are whole milliseconds held in int, which caps each one at 2,147,483,647 ms, about
    /// 24.8 days.
    /// </summary>
    public int? ImagePullDurationMs { get; set; }

    public int? InputPreparationDurationMs { get; set; }

    public int? ContainerRuntimeDurationMs { get; set; }

    public int? OutputUploadDurationMs { get; set; }

    public int? TotalAttemptDurationMs { get; set; }

    public string? FailureDimension { get; set; }

    public int? ExitCode { get; set; }

    public string? ExitSignal { get; set; }

    public string? FailureDiagnosticsJson { get; set; }

    /// <summary>
    /// Stage entries use JobStageResourceTelemetryDto, which repeats the peak fields for each
    /// stage.
    /// </summary>
    public IReadOnlyList<JobStageResourceTelemetryDto>? Stages { get; set; }
}
