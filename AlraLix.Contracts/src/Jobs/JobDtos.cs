/*
 * Shapes job data exchanged with clients. JobListItemDto reports a job's state and resource needs,
 * and PipelineActionDto describes one runnable pipeline version with its defaults. The two start
 * requests ask for a run with optional overrides. JobEventEntryDto and JobLogArchiveDto carry a
 * job's event stream and its archived log. On a job, the requested resource amounts sit beside
 * nullable Effective ones, and pipeline parameters travel as raw JSON.
 */
using System.Text.Json;

namespace AlraLix.Contracts.Jobs;

public class JobListItemDto
{
    public Guid Id { get; set; }

    public Guid SpatialLocationId { get; set; }

    public Guid? WorkerId { get; set; }

    public Guid? InputBundleId { get; set; }

    public Guid? OutputBundleId { get; set; }

    public Guid OwnerId { get; set; }

    public string OwnerType { get; set; } = string.Empty;

    public Guid? PipelineScriptId { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public string? PipelineDisplayName { get; set; }

    public string? PipelineDescription { get; set; }

    public string RequiredCapabilityClass { get; set; } = string.Empty;

    public bool RequiresGpu { get; set; }

    public bool AllowCloudBurst { get; set; }

    public int RequestedGpuCount { get; set; }

    /// <summary>
    /// Sizes are byte counts held in long, so large values such as 16 GiB of VRAM (17179869184
    /// bytes) fit without overflowing an int.
    /// </summary>
    public long MinGpuVramBytes { get; set; }

    public long RequestedRamBytes { get; set; }

    public long RequestedScratchBytes { get; set; }

    /// <summary>
    /// These are nullable, unlike the Requested values above, so a job can report no effective
    /// figure while still carrying what was asked.
    /// </summary>
    public long? EffectiveMinGpuVramBytes { get; set; }

    public long? EffectiveRamBytes { get; set; }

    public long? EffectiveScratchBytes { get; set; }

    public string? ResourceRetryReason { get; set; }

    public DateTime? ResourceRetryUpdatedAt { get; set; }

    public int MaxAttempts { get; set; }

    public int Priority { get; set; }

    public string Status { get; set; } = string.Empty;

    public Guid? ActiveAttemptId { get; set; }

    public DateTime? ReservedUntil { get; set; }

    public string? QueueReason { get; set; }

    public string? RetryState { get; set; }

    public string? PendingCapacityState { get; set; }

    public string? StatusMessage { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? StartedAt { get; set; }

    public DateTime? CompletedAt { get; set; }

    public string? FailureReason { get; set; }

    /// <summary>
    /// The archive time and size below are nullable, so read them together with this flag.
    /// </summary>
    public bool HasRuntimeLogArchive { get; set; }

    public DateTime? RuntimeLogArchivedAt { get; set; }

    public long? RuntimeLogArchiveSizeBytes { get; set; }
}

public class JobLogArchiveDto
{
    public bool Available { get; set; }

    public string? Bucket { get; set; }

    public string? ObjectKey { get; set; }

    public long? SizeBytes { get; set; }

    public DateTime? ArchivedAt { get; set; }

    public string? Summary { get; set; }

    /// <summary>
    /// The download link has its own DateTimeOffset expiry, kept apart from ArchivedAt, which is a
    /// DateTime.
    /// </summary>
    public string? DownloadUrl { get; set; }

    public DateTimeOffset? DownloadUrlExpiresAt { get; set; }
}

public class PipelineActionDto
{
    public Guid PipelineVersionId { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public int Version { get; set; }

    public string DisplayName { get; set; } = string.Empty;

    public string? Description { get; set; }

    /// <summary>
    /// The defaults here are capability class "default", one GPU, cloud burst allowed and priority
    /// 100. They apply to any instance built without setting those fields, including one
    /// deserialized from JSON that omits them.
    /// </summary>
    public string RequiredCapabilityClass { get; set; } = "default";

    public int RequestedGpuCount { get; set; } = 1;

    public bool RequiresGpu { get; set; }

    public long MinGpuVramBytes { get; set; }

    public long RequestedRamBytes { get; set; }

    public long RequestedScratchBytes { get; set; }

    public bool AllowCloudBurst { get; set; } = true;

    public int DefaultPriority { get; set; } = 100;

    public int? MaxRuntimeMinutes { get; set; }

    /// <summary>
    /// The parameter schema and the resource defaults are kept as JSON strings, not as parsed
    /// objects.
    /// </summary>
    public string? ParameterSchemaJson { get; set; }

    public string? ResourceDefaultsJson { get; set; }
}

/// <summary>
/// Each override is nullable, so a client can leave Priority, AllowCloudBurst or MaxRuntimeMinutes
/// unset instead of sending a zero or false that would read as a real choice.
/// </summary>
public class StartBundlePipelineJobRequest
{
    /// <summary>
    /// Held as a raw JsonElement, so the parameter payload is not bound to a fixed type, and it is
    /// null when not given.
    /// </summary>
    public JsonElement? Parameters { get; set; }

    public int? Priority { get; set; }

    public bool? AllowCloudBurst { get; set; }

    public int? MaxRuntimeMinutes { get; set; }

    public string Pipeline { get; set; } = string.Empty;
}

public class StartPipelineJobRequest
{
    /// <summary>
    /// Unlike the bundle request, this one carries the input bundle as an optional field.
    /// </summary>
    public Guid? InputBundleId { get; set; }

    public JsonElement? Parameters { get; set; }

    public int? Priority { get; set; }

    public bool? AllowCloudBurst { get; set; }

    public int? MaxRuntimeMinutes { get; set; }

    public string Pipeline { get; set; } = string.Empty;
}

public sealed class CancelJobRequest
{
    public string? Reason { get; set; }
}

public class JobEventEntryDto
{
    public string EventId { get; set; } = string.Empty;

    public DateTime OccurredAt { get; set; }

    /// <summary>
    /// Level and Source default to "info" and "job", so an entry created without them still has
    /// both set.
    /// </summary>
    public string Level { get; set; } = "info";

    public string Source { get; set; } = "job";

    public string Message { get; set; } = string.Empty;

    public Guid? LeaseId { get; set; }

    public Guid? AttemptId { get; set; }

    public string? EventType { get; set; }

    public string? StageKey { get; set; }

    public string? StageDisplayName { get; set; }

    public string? StageState { get; set; }

    public double? StageProgress { get; set; }

    public int? StageIndex { get; set; }

    public int? StageCount { get; set; }

    public Guid? CheckpointId { get; set; }

    public string? CheckpointName { get; set; }

    public string? CheckpointState { get; set; }

    /// <summary>
    /// Checkpoint progress comes as processed and total byte counts. For example, 512 processed of
    /// 2048 total is one quarter done.
    /// </summary>
    public long? CheckpointProcessedBytes { get; set; }

    public long? CheckpointTotalBytes { get; set; }

    public string? MetadataJson { get; set; }
}
