/*
 * Tracks the storage held on one worker's mount for one checkpoint's snapshot. It keeps reserved,
 * measured and staging byte counts, a status that starts at Active, the release time and reason,
 * and a Version counter starting at 1.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class PipelineSnapshotReservation
{
    public Guid Id { get; set; }
    public Guid CheckpointId { get; set; }
    public PipelineCheckpoint Checkpoint { get; set; } = null!;
    public Guid JobId { get; set; }
    public Job Job { get; set; } = null!;
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public string StorageMountKey { get; set; } = string.Empty;
    public long StorageConfigurationVersion { get; set; }
    public string WorkspaceRootPath { get; set; } = string.Empty;
    /// <summary>
    /// Three separate counts, each 0 on a new object until set.
    /// </summary>
    public long ReservedBytes { get; set; }
    public long MeasuredBytes { get; set; }
    public long StagingBytes { get; set; }
    public PipelineSnapshotReservationStatus Status { get; set; } =
        PipelineSnapshotReservationStatus.Active;
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? ReleasedAt { get; set; }
    public string? ReleaseReason { get; set; }
    public long Version { get; set; } = 1;
}
