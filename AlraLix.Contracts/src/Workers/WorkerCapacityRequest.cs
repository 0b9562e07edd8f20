namespace AlraLix.Contracts.Workers;

/// <summary>
/// Asks one worker for capacity on behalf of a requesting worker and pool, giving slot count,
/// reserved RAM, scratch and GPU amounts, GPU filters and storage placement.
/// </summary>
public sealed class WorkerCapacityRequest
{
    public Guid WorkerId { get; set; }
    public Guid RequestingWorkerId { get; set; }
    public Guid RequestingPoolId { get; set; }
    public string RequestingPoolDisplayName { get; set; } = string.Empty;
    /// <summary>
    /// Nullable, so a capacity request need not be tied to a job.
    /// </summary>
    public Guid? JobId { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    /// <summary>
    /// CapabilityClass defaults to default when not set.
    /// </summary>
    public string CapabilityClass { get; set; } = "default";
    /// <summary>
    /// Starts at 1 slot when not set.
    /// </summary>
    public int SlotCount { get; set; } = 1;
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public int RequiredGpuCount { get; set; }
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
}
