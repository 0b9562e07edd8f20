/*
 * Entity classes for worker storage and load: a per-snapshot record of each observed mount, the
 * configured storage path for a worker and mount key, and timestamped CPU and GPU utilization
 * samples. Each class links to its Worker by a Guid foreign key plus a navigation property. The
 * mount record also carries configured path, priority and hold state next to the applied
 * configuration version.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class WorkerStorageMountResource
{
    public Guid Id { get; set; }
    public Guid WorkerResourceSnapshotId { get; set; }
    /// <summary>
    /// The null! initializer only suppresses nullable warnings, so the property stays null until it
    /// is assigned or loaded with the entity.
    /// </summary>
    public WorkerResourceSnapshot WorkerResourceSnapshot { get; set; } = null!;
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public string MountKey { get; set; } = string.Empty;
    public string IdentityQuality { get; set; } = string.Empty;
    public string CanonicalMountPoint { get; set; } = string.Empty;
    /// <summary>
    /// Aliases are kept as raw JSON text, as is the GPU data in utilization samples, and nothing in
    /// these classes parses or validates it.
    /// </summary>
    public string? AliasesJson { get; set; }
    public string? Label { get; set; }
    public string? VolumeUuid { get; set; }
    public string FileSystemType { get; set; } = string.Empty;
    public string Source { get; set; } = string.Empty;
    public long TotalBytes { get; set; }
    public long FreeBytes { get; set; }
    public bool IsReadOnly { get; set; }
    public bool IsAccessible { get; set; }
    public bool IsWritable { get; set; }
    public string State { get; set; } = string.Empty;
    public string? ConfiguredPath { get; set; }
    public long? AppliedConfigurationVersion { get; set; }
    public int? Priority { get; set; }
    public bool IsHeld { get; set; }
    public string? UnavailableReason { get; set; }
    public string? ObservedPathOwnerMountKey { get; set; }
    public string? ObservedPathOwnerMountPoint { get; set; }
    public long ReservedSnapshotBytes { get; set; }
    public long UsedSnapshotBytes { get; set; }
    public long SnapshotStagingBytes { get; set; }
    public int RetainedSnapshotCount { get; set; }
}

public class WorkerStoragePath
{
    /// <summary>
    /// These constants bound the priority range, but the property only defaults to 100 and nothing
    /// in this class rejects values outside 1 to 10000, so callers must do that check.
    /// </summary>
    public const int DefaultPriority = 100;
    public const int MinimumPriority = 1;
    public const int MaximumPriority = 10000;

    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public string MountKey { get; set; } = string.Empty;
    public string ConfiguredPath { get; set; } = string.Empty;
    public int Priority { get; set; } = DefaultPriority;
    public bool IsHeld { get; set; }
    public long Version { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
}

public class WorkerUtilizationSample
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public DateTime ObservedAtUtc { get; set; }
    /// <summary>
    /// Null means no reading was taken, which is distinct from 0 percent.
    /// </summary>
    public double? CpuUtilizationPercent { get; set; }
    public string? GpuUtilizationJson { get; set; }
}
