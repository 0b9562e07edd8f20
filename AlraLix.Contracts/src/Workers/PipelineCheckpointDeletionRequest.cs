/*
 * Checkpoint deletion request with explicit camelCase JSON names. It identifies the worker, job,
 * attempt, lease and checkpoint, and carries a request id, the expected transition version and the
 * previous checkpoint id.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public sealed class PipelineCheckpointDeletionRequest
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

    /// <summary>
    /// Non-nullable here, unlike PreviousCheckpointId in BeginPipelineCheckpointResponse.
    /// </summary>
    [JsonPropertyName("previousCheckpointId")]
    public Guid PreviousCheckpointId { get; set; }
}
