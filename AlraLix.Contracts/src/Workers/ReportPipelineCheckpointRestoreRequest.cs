/*
 * Reports the outcome of a checkpoint restore for one attempt, naming the worker, job, leases,
 * checkpoint, storage mount with its configuration version, and bytes processed.
 */
namespace AlraLix.Contracts.Workers;

public sealed class ReportPipelineCheckpointRestoreRequest
{
    public Guid WorkerId { get; set; }
    public Guid JobId { get; set; }
    public Guid AttemptId { get; set; }
    public Guid LeaseId { get; set; }
    public Guid CheckpointId { get; set; }
    public Guid RestoreLeaseId { get; set; }
    public string StorageMountKey { get; set; } = string.Empty;
    public long StorageConfigurationVersion { get; set; }
    /// <summary>
    /// Starts true, so a report that does not set it counts as terminal.
    /// </summary>
    public bool IsTerminal { get; set; } = true;
    public string Result { get; set; } = string.Empty;
    public long ProcessedBytes { get; set; }
    public long? TotalBytes { get; set; }
    public string? Reason { get; set; }
}
