/*
 * Describes a reserved job handed to a worker: ids for job, lease, attempt, assignment and script,
 * where to find the script and write output, run limits, reserved RAM, scratch and GPU amounts,
 * GPU and storage placement, the pipeline image and the input artifacts.
 */
namespace AlraLix.Contracts.Workers;

public class ReserveJobResponse
{
    public Guid JobId { get; set; }
    public Guid LeaseId { get; set; }
    /// <summary>
    /// AttemptId, AssignmentId and ScriptId are nullable, so a response may lack them, while JobId
    /// and LeaseId are plain Guid values.
    /// </summary>
    public Guid? AttemptId { get; set; }
    public Guid? AssignmentId { get; set; }
    public Guid? ScriptId { get; set; }
    public string ScriptObjectKey { get; set; } = string.Empty;
    public string OutputKeyPrefix { get; set; } = string.Empty;
    public string Pipeline { get; set; } = string.Empty;
    public string RequiredCapabilityClass { get; set; } = "default";
    public string ParametersJson { get; set; } = string.Empty;
    public bool RequiresGpu { get; set; }
    public bool AllowCloudBurst { get; set; }
    public int? MaxRuntimeMinutes { get; set; }
    public Guid? InputBundleId { get; set; }
    public long ReservedRamBytes { get; set; }
    public long ReservedScratchBytes { get; set; }
    public long ReservedGpuVramBytes { get; set; }
    public int ReservedGpuCount { get; set; }
    public bool RequiresExclusiveGpu { get; set; }
    /// <summary>
    /// GPU model and tag filters travel as JSON text and are null when absent.
    /// </summary>
    public string? AllowedGpuModelsJson { get; set; }
    public string? AllowedGpuTagsJson { get; set; }
    public string? RequiredStorageMountKey { get; set; }
    public string? StorageMountKey { get; set; }
    public string? WorkspaceRootPath { get; set; }
    public long? StorageConfigurationVersion { get; set; }
    public Guid? PrimaryCapacityLeaseId { get; set; }
    /// <summary>
    /// Both allocation lists start empty, as does InputArtifacts, so a response with no GPU
    /// allocation carries empty lists.
    /// </summary>
    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];
    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];
    public JobPipelineImageDescriptorDto? PipelineImage { get; set; }
    public IReadOnlyList<JobInputArtifactDto> InputArtifacts { get; set; } = [];
}
