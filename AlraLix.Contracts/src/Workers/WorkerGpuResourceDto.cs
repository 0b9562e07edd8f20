namespace AlraLix.Contracts.Workers;

/// <summary>
/// Describes one GPU on a worker: index, UUID, model, vendor, total and free VRAM, optional compute
/// and driver details, tags, and whether it is allocated.
/// </summary>
public class WorkerGpuResourceDto
{
    public int Index { get; set; }
    public string Uuid { get; set; } = string.Empty;
    public string Model { get; set; } = string.Empty;
    public string Vendor { get; set; } = string.Empty;
    public long TotalVramBytes { get; set; }
    public long FreeVramBytes { get; set; }
    public string? ComputeCapability { get; set; }
    public string? DriverVersion { get; set; }
    /// <summary>
    /// IsMigSlice sits next to ParentGpuUuid, which is nullable and stays null when not set.
    /// </summary>
    public bool IsMigSlice { get; set; }
    public string? ParentGpuUuid { get; set; }
    public IReadOnlyList<string> Tags { get; set; } = [];
    public bool IsAllocated { get; set; }
}
