/*
 * Checkpoint progress report with explicit camelCase JSON names. It identifies the worker, job,
 * attempt, lease, checkpoint and request, and gives the expected transition version, a state
 * string, processed bytes, an optional total and staging bytes.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public sealed class PipelineCheckpointProgressRequest
{
    [JsonPropertyName("workerId")]
    public Guid WorkerId { get; set; }

    [JsonPropertyName("jobId")]
    public Guid JobId { get; set; }

    [JsonPropertyName("attemptId")]
    public Guid AttemptId { get; set; }

    [JsonPropertyName("leaseId")]
    public Guid LeaseId { get; set; }

    [JsonPropertyName("checkpointId")]
    public Guid CheckpointId { get; set; }

    [JsonPropertyName("requestId")]
    public Guid RequestId { get; set; }

    [JsonPropertyName("expectedTransitionVersion")]
    public long ExpectedTransitionVersion { get; set; }

    [JsonPropertyName("state")]
    public string State { get; set; } = string.Empty;

    [JsonPropertyName("processedBytes")]
    public long ProcessedBytes { get; set; }

    /// <summary>
    /// Nullable, so a report can give processed bytes without a known total; the other byte counts
    /// default to zero.
    /// </summary>
    [JsonPropertyName("totalBytes")]
    public long? TotalBytes { get; set; }

    [JsonPropertyName("stagingBytes")]
    public long StagingBytes { get; set; }
}
