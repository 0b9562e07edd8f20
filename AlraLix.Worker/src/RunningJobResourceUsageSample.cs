/*
 * Snapshot of one running job's RAM, scratch, workspace and per-GPU VRAM usage at a UTC time.
 */
namespace AlraLix.Worker.Services;

public sealed record RunningJobResourceUsageSample(
    Guid JobId,
    DateTime SampledAtUtc,
    long? UsedRamBytes,
    long? UsedScratchBytes,
    long? UsedWorkspaceBytes,
    IReadOnlyDictionary<string, long> UsedGpuVramBytesByGpu);
