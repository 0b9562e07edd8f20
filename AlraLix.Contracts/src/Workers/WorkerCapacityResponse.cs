namespace AlraLix.Contracts.Workers;

/// <summary>
/// Answers a capacity request: whether it was approved and why, requested and available slots, the
/// lease and its expiry, the reserved amounts, and the storage and GPU allocation.
/// </summary>
public sealed class WorkerCapacityResponse
{
    public bool Approved { get; set; }
    public string Reason { get; set; } = string.Empty;
    public int RequestedSlots { get; set; }
    public int AvailableSlots { get; set; }
    /// <summary>
    /// LeaseId and ExpiresAtUtc are nullable, so a response may carry neither of them.
    /// </summary>
    public Guid? LeaseId { get; set; }
    public DateTime? ExpiresAtUtc { get; set; }
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public int ReservedGpuCount { get; set; }
    public string? StorageMountKey { get; set; }
    public string? WorkspaceRootPath { get; set; }
    public long? StorageConfigurationVersion { get; set; }
    /// <summary>
    /// Both allocation lists start empty.
    /// </summary>
    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];
    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];
}
