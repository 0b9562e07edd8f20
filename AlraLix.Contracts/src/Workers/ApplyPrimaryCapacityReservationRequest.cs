/*
 * Describes a capacity reservation tied to a worker and a lease. It carries byte amounts for RAM,
 * scratch space and GPU memory, a GPU count, the GPU indexes and UUIDs allocated, and optional
 * storage settings.
 */
namespace AlraLix.Contracts.Workers;

public sealed class ApplyPrimaryCapacityReservationRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public Guid? AttemptId { get; set; }

    public Guid? AssignmentId { get; set; }

    public long ReservedRamBytes { get; set; }

    public long ReservedScratchBytes { get; set; }

    public long ReservedGpuVramBytes { get; set; }

    public int ReservedGpuCount { get; set; }

    /// <summary>
    /// Both GPU lists default to empty rather than null.
    /// </summary>
    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];

    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];

    public string? StorageMountKey { get; set; }

    public string? WorkspaceRootPath { get; set; }

    public long? StorageConfigurationVersion { get; set; }
}
