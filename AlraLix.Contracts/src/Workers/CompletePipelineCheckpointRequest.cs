/*
 * Completes a pipeline checkpoint, using explicit camelCase JSON names. It identifies the worker,
 * job, attempt, lease and checkpoint, and repeats a request id. It also passes the transition
 * version it expects, plus the payload's relative path, its uncompressed and compressed sizes and
 * its SHA-256 checksum.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public sealed class CompletePipelineCheckpointRequest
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

    [JsonPropertyName("relativePayloadPath")]
    public string RelativePayloadPath { get; set; } = string.Empty;

    [JsonPropertyName("uncompressedSizeBytes")]
    public long UncompressedSizeBytes { get; set; }

    [JsonPropertyName("compressedSizeBytes")]
    public long CompressedSizeBytes { get; set; }

    [JsonPropertyName("checksumSha256")]
    public string ChecksumSha256 { get; set; } = string.Empty;

    [JsonPropertyName("archiveFormat")]
    public string ArchiveFormat { get; set; } = "tar-gzip-v1";
}
