/*
 * Opens a pipeline checkpoint for a worker's job attempt under a lease, using explicit camelCase
 * JSON names through System.Text.Json. Besides the identifying ids and a request id, it carries a
 * checkpoint name, a storage mount key, paths to exclude, optional metadata and stage progress,
 * and the storage configuration version.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public sealed class BeginPipelineCheckpointRequest
{
    [JsonPropertyName("contractVersion")]
    public string ContractVersion { get; set; } = "pix-checkpoint-v1";

    [JsonPropertyName("workerId")]
    public Guid WorkerId { get; set; }

    [JsonPropertyName("jobId")]
    public Guid JobId { get; set; }

    [JsonPropertyName("attemptId")]
    public Guid AttemptId { get; set; }

    [JsonPropertyName("leaseId")]
    public Guid LeaseId { get; set; }

    [JsonPropertyName("requestId")]
    public Guid RequestId { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("storageMountKey")]
    public string StorageMountKey { get; set; } = string.Empty;

    /// <summary>
    /// Raw exclusion list; PipelineCheckpointExclusionPaths.Normalize is the routine that checks
    /// and canonicalizes paths of this kind.
    /// </summary>
    [JsonPropertyName("excludedPaths")]
    public IReadOnlyList<string> ExcludedPaths { get; set; } = [];

    /// <summary>
    /// Serialized under the JSON name metadata, not metadataJson.
    /// </summary>
    [JsonPropertyName("metadata")]
    public string? MetadataJson { get; set; }

    [JsonPropertyName("stageKey")]
    public string? StageKey { get; set; }

    [JsonPropertyName("stageProgress")]
    public double? StageProgress { get; set; }

    [JsonPropertyName("storageConfigurationVersion")]
    public long StorageConfigurationVersion { get; set; }
}
