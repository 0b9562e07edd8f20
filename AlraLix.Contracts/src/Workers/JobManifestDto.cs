/*
 * Job manifest handed to a worker. It includes job and lease ids, pipeline and capability
 * requirements, parameters, reserved resources and allocated GPUs, and storage paths. It also
 * carries image and script descriptors, the output destination, input artifacts and checkpoint
 * resume settings. The reservation fields match ApplyPrimaryCapacityReservationRequest in name and
 * type.
 */
namespace AlraLix.Contracts.Workers;

public class JobManifestDto
{
    public Guid JobId { get; set; }

    public Guid LeaseId { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public string RequiredCapabilityClass { get; set; } = string.Empty;

    public bool RequiresGpu { get; set; }

    public bool AllowCloudBurst { get; set; }

    public int? MaxRuntimeMinutes { get; set; }

    /// <summary>
    /// Parameters travel as one JSON string, empty by default.
    /// </summary>
    public string ParametersJson { get; set; } = string.Empty;

    public Guid? InputBundleId { get; set; }

    public long ReservedRamBytes { get; set; }

    public long ReservedScratchBytes { get; set; }

    public long ReservedGpuVramBytes { get; set; }

    public int ReservedGpuCount { get; set; }

    public IReadOnlyList<int> AllocatedGpuIndexes { get; set; } = [];

    public IReadOnlyList<string> AllocatedGpuUuids { get; set; } = [];

    public string? StorageMountKey { get; set; }

    public string? WorkspaceRootPath { get; set; }

    /// <summary>
    /// PipelineImage is nullable, while Script always starts as a default instance.
    /// </summary>
    public JobPipelineImageDescriptorDto? PipelineImage { get; set; }

    public JobScriptDescriptorDto Script { get; set; } = new();

    public string OutputBucket { get; set; } = string.Empty;

    public string OutputKeyPrefix { get; set; } = string.Empty;

    public Guid? AttemptId { get; set; }

    public long? StorageConfigurationVersion { get; set; }

    public IReadOnlyList<JobInputArtifactDto> InputArtifacts { get; set; } = Array.Empty<JobInputArtifactDto>();

    /// <summary>
    /// Checkpoint intent and startup decision are plain strings defaulting to CleanStart and Clean;
    /// the resume checkpoint below is nullable and absent by default.
    /// </summary>
    public string CheckpointRetryIntent { get; set; } = "CleanStart";

    public string CheckpointStartupDecision { get; set; } = "Clean";

    public string? CheckpointDecisionReason { get; set; }

    public JobResumeCheckpointDto? ResumeCheckpoint { get; set; }
}
