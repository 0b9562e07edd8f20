/*
 * Per-stage telemetry for a job attempt. It gives the stage key, optional display name, position
 * and plan identity, timing, peak resource use, state and failure message.
 */
namespace AlraLix.Contracts.Workers;

public class JobStageResourceTelemetryDto
{
    public string StageKey { get; set; } = string.Empty;

    public string? DisplayName { get; set; }

    /// <summary>
    /// StageIndex and StageCount are optional, so a stage may report no position within the plan.
    /// </summary>
    public int? StageIndex { get; set; }

    public int? StageCount { get; set; }

    public string? StagePlanIdentity { get; set; }

    public DateTime? StartedAt { get; set; }

    public DateTime? CompletedAt { get; set; }

    /// <summary>
    /// Held as an int, which caps a stage at about 24.8 days of milliseconds.
    /// </summary>
    public int? DurationMs { get; set; }

    public long? PeakGpuVramBytes { get; set; }

    public IReadOnlyDictionary<string, long>? PeakGpuVramBytesByGpu { get; set; }

    public long? PeakHostRamBytes { get; set; }

    public long? PeakScratchBytes { get; set; }

    public long? PeakOutputBytes { get; set; }

    public long? PeakWorkspaceBytes { get; set; }

    public string? State { get; set; }

    public string? FailureMessage { get; set; }
}
