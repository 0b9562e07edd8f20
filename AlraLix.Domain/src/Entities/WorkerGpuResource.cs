/*
 * Describes one GPU in a worker resource snapshot, linked both to that snapshot and directly to
 * the worker. It records the GPU's index, UUID, model, VRAM totals and an allocation flag.
 */
namespace AlraLix.Domain.Entities;

public class WorkerGpuResource
{
    public Guid Id { get; set; }
    public Guid WorkerResourceSnapshotId { get; set; }
    public WorkerResourceSnapshot WorkerResourceSnapshot { get; set; } = null!;
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public int Index { get; set; }
    public string Uuid { get; set; } = string.Empty;
    public string Model { get; set; } = string.Empty;
    public string Vendor { get; set; } = string.Empty;
    public long TotalVramBytes { get; set; }
    public long FreeVramBytes { get; set; }
    public string? ComputeCapability { get; set; }
    public string? DriverVersion { get; set; }
    /// <summary>
    /// A MIG slice names its physical device through ParentGpuUuid; for a whole GPU that field can
    /// stay null.
    /// </summary>
    public bool IsMigSlice { get; set; }
    public string? ParentGpuUuid { get; set; }
    public string? TagsJson { get; set; }
    public bool IsAllocated { get; set; }
}
