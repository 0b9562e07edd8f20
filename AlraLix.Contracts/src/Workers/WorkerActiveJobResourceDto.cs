namespace AlraLix.Contracts.Workers;

/// <summary>
/// Reports reserved and used RAM, scratch, workspace and GPU amounts for one active job, or for a
/// group of jobs when flagged as an aggregate or as other jobs.
/// </summary>
public class WorkerActiveJobResourceDto
{
    /// <summary>
    /// JobId and AttemptId are nullable, so a row may carry no job or attempt, as a grouped row
    /// can.
    /// </summary>
    public Guid? JobId { get; set; }
    public Guid? AttemptId { get; set; }
    public bool IsAggregate { get; set; }
    public bool IsOtherJobs { get; set; }
    public string Label { get; set; } = string.Empty;
    public string Pipeline { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = string.Empty;
    /// <summary>
    /// Starts at 1 when not set.
    /// </summary>
    public int JobCount { get; set; } = 1;
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long UsedRamBytes { get; set; }
    public long UsedScratchBytes { get; set; }
    public long UsedWorkspaceBytes { get; set; }
    public string? StorageMountKey { get; set; }
    public string? WorkspaceRootPath { get; set; }
    public long? StorageConfigurationVersion { get; set; }
    /// <summary>
    /// GPU totals sit here, while GpuResources below breaks them down per GPU.
    /// </summary>
    public long ReservedGpuVramBytes { get; set; }
    public long UsedGpuVramBytes { get; set; }
    public int ReservedGpuCount { get; set; }
    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];
    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];
    /// <summary>
    /// Per-GPU detail; this list and both allocation lists start empty.
    /// </summary>
    public IReadOnlyList<WorkerActiveJobGpuResourceDto> GpuResources { get; set; } = [];
}
