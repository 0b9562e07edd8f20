namespace AlraLix.Contracts.Workers;

/// <summary>
/// Dispatch message that assigns one job attempt to a worker under a lease, with reserved
/// resources, GPU filters and allocations, storage placement, the pipeline and the checkpoint
/// choice for starting.
/// </summary>
public class WorkerAssignmentDispatchMessage
{
    public Guid JobId { get; set; }
    public Guid WorkerId { get; set; }
    public Guid AttemptId { get; set; }
    public Guid AssignmentId { get; set; }
    public Guid LeaseId { get; set; }
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public int ReservedGpuCount { get; set; }
    public bool RequiresExclusiveGpu { get; set; }
    /// <summary>
    /// GPU model and tag filters travel as JSON text and are null when absent.
    /// </summary>
    public string? AllowedGpuModelsJson { get; set; }
    public string? AllowedGpuTagsJson { get; set; }
    public string? RequiredStorageMountKey { get; set; }
    public string? StorageMountKey { get; set; }
    public string? WorkspaceRootPath { get; set; }
    public long? StorageConfigurationVersion { get; set; }
    /// <summary>
    /// Nullable, so a message may name no checkpoint to resume from.
    /// </summary>
    public Guid? ResumeCheckpointId { get; set; }
    public string? CheckpointDecisionReason { get; set; }
    /// <summary>
    /// Starts at 1 when not set.
    /// </summary>
    public int DispatchVersion { get; set; } = 1;
    public string Pipeline { get; set; } = string.Empty;
    public string RequiredCapabilityClass { get; set; } = string.Empty;
    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];
    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];
    /// <summary>
    /// CheckpointRetryIntent starts as CleanStart and CheckpointStartupDecision as Clean, so a
    /// message that sets neither carries those values.
    /// </summary>
    public string CheckpointRetryIntent { get; set; } = "CleanStart";
    public string CheckpointStartupDecision { get; set; } = "Clean";
    public DateTime CreatedAtUtc { get; set; }
}
