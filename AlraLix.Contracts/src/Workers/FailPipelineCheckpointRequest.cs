/*
 * Marks a pipeline checkpoint as failed or cancelled, using explicit camelCase JSON names. It
 * identifies the worker, job, attempt, lease and checkpoint and carries a request id and the
 * expected transition version. It adds a failure code, an optional reason, and flags for
 * cancellation and for whether the previous payload was kept.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public sealed class FailPipelineCheckpointRequest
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

    [JsonPropertyName("failureCode")]
    public string FailureCode { get; set; } = string.Empty;

    [JsonPropertyName("failureReason")]
    public string? FailureReason { get; set; }

    [JsonPropertyName("cancelled")]
    public bool Cancelled { get; set; }

    /// <summary>
    /// Like Cancelled, this is false when the JSON omits the field.
    /// </summary>
    [JsonPropertyName("previousPayloadRetained")]
    public bool PreviousPayloadRetained { get; set; }
}
