/*
 * Holds the answer to a checkpoint request file, matched to it by RequestId, with state, readiness
 * flags, failure details and byte progress.
 */
namespace AlraLix.Contracts.Workers;

public sealed class PipelineCheckpointResponseFileDto
{
    public Guid RequestId { get; set; }
    public Guid? CheckpointId { get; set; }
    public string ContractVersion { get; set; } = "pix-checkpoint-v1";
    public string State { get; set; } = string.Empty;
    public bool IsTerminal { get; set; }
    public bool IsReady { get; set; }
    /// <summary>
    /// Starts true, so a response that never sets it tells the reader to keep the pipeline running.
    /// </summary>
    public bool ShouldContinuePipeline { get; set; } = true;
    public string? FailureCode { get; set; }
    public string? Message { get; set; }
    public long ProcessedBytes { get; set; }
    public long? TotalBytes { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
}
