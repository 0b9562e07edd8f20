/*
 * Captures a worker's resource report as observed at ObservedAt: pool membership, RAM and scratch
 * totals and free space, and assignment counts. It also records draining, container runtime and
 * registry state, with GPU and storage mount rows attached as child collections. Most fields
 * repeat Worker's names and defaults, so a snapshot lines up field by field with the worker row.
 */
namespace AlraLix.Domain.Entities;

public class WorkerResourceSnapshot
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public DateTime ObservedAt { get; set; }
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public Guid PrimaryPoolId { get; set; }
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    public bool AcceptsCrossPoolRequests { get; set; }
    public int ResourceSchemaVersion { get; set; } = 1;
    public long TotalRamBytes { get; set; }
    public long FreeRamBytes { get; set; }
    public long TotalScratchBytes { get; set; }
    public long FreeScratchBytes { get; set; }
    public int ActiveAssignmentCount { get; set; }
    public int MaxConcurrentAssignments { get; set; } = 1;
    public bool IsDraining { get; set; }
    public DateTime? DrainRequestedAt { get; set; }
    public bool ContainerRuntimeAvailable { get; set; } = true;
    public string ContainerRuntimeKind { get; set; } = string.Empty;
    public bool RegistryReachable { get; set; } = true;
    public DateTime? RegistryCheckedAt { get; set; }
    public string? RegistryStatus { get; set; }
    public string? ProviderMetadataJson { get; set; }

    /// <summary>Mount reservation/usage snapshot fields. Defaults preserve old-row behavior.</summary>
    public long ReservedSnapshotBytes { get; set; }
    /// <summary>
    /// Like ReservedSnapshotBytes, these default to zero, which is what a row without these figures
    /// reads back.
    /// </summary>
    public long UsedSnapshotBytes { get; set; }
    public long SnapshotStagingBytes { get; set; }
    public int RetainedSnapshotCount { get; set; }

    public ICollection<WorkerGpuResource> Gpus { get; set; } = new List<WorkerGpuResource>();
    public ICollection<WorkerStorageMountResource> StorageMounts { get; set; } = new List<WorkerStorageMountResource>();
}
