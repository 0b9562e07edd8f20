/*
 * Records a reservation of capacity on one worker, made for a requesting worker and pool. It
 * covers a slot count, RAM, scratch and GPU amounts, and optional GPU indexes and UUIDs as JSON
 * text. Storage placement, with a mount key, workspace root and configuration version, is also
 * optional. CreatedAtUtc and ExpiresAtUtc bound the lease; ReleasedAtUtc stays null and
 * ReleaseReason empty until release.
 */
namespace AlraLix.Domain.Entities;

public class WorkerCapacityLease
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public Guid RequestingWorkerId { get; set; }
    public Guid RequestingPoolId { get; set; }
    public string RequestingPoolDisplayName { get; set; } = string.Empty;
    public Guid? RequestedJobId { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = "default";
    /// <summary>
    /// One slot by default, matching the worker default of one concurrent assignment.
    /// </summary>
    public int SlotCount { get; set; } = 1;
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public int ReservedGpuCount { get; set; }
    public bool ExclusiveGpu { get; set; }
    public string? AllocatedGpuIndexesJson { get; set; }
    public string? AllocatedGpuUuidsJson { get; set; }
    public string? StorageMountKey { get; set; }
    public string? WorkspaceRootPath { get; set; }
    public long? StorageConfigurationVersion { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
    public DateTime? ReleasedAtUtc { get; set; }
    public string ReleaseReason { get; set; } = string.Empty;
}
