/*
 * Holds one checkpoint of a job and the facts needed to find and trust it. It records who made it
 * (attempt, request and owning worker), where the payload lives (mount key, configuration version,
 * workspace root and relative path), the archive's sizes, checksum and format, and the pipeline,
 * image and input identity it was taken against. A parallel set of Pending fields holds a
 * replacement's values next to the current ones. Status and PayloadDisposition begin at Creating
 * and Staging, and an optional Reservation links to the snapshot reservation row.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class PipelineCheckpoint
{
    public Guid Id { get; set; }
    public Guid JobId { get; set; }
    /// <summary>
    /// The null-forgiving default only silences the compiler; the property stays null until
    /// assigned or loaded.
    /// </summary>
    public Job Job { get; set; } = null!;
    /// <summary>
    /// Starts at 1 on a newly constructed object, not 0.
    /// </summary>
    public long Generation { get; set; } = 1;
    public Guid CreatingAttemptId { get; set; }
    public JobExecutionAttempt CreatingAttempt { get; set; } = null!;
    public Guid RequestId { get; set; }
    public string ContractVersion { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Unlike ExcludedPathsJson, which defaults to an empty JSON array, this has no default and
    /// stays null until set.
    /// </summary>
    public string DisplayMetadataJson { get; set; } = null!;
    public string ExcludedPathsJson { get; set; } = "[]";

    /// <summary>Nonsensitive summary only. Never store image logs or raw output here.</summary>
    public string? DisplayStageKey { get; set; }

    public double? DisplayStageProgress { get; set; }
    /// <summary>
    /// A new row starts in Creating, with its payload Staging, until later code moves it on.
    /// </summary>
    public PipelineCheckpointStatus Status { get; set; } = PipelineCheckpointStatus.Creating;

    public PipelineCheckpointPayloadDisposition PayloadDisposition { get; set; } =
        PipelineCheckpointPayloadDisposition.Staging;

    public string? FailureCode { get; set; }
    public string? FailureReason { get; set; }
    public string? ProgressPhase { get; set; }
    /// <summary>
    /// ProcessedBytes always has a value but TotalBytes may be null, so a percentage needs a null
    /// and zero check first, e.g. 512 of 2048 gives 25%.
    /// </summary>
    public long ProcessedBytes { get; set; }
    public long? TotalBytes { get; set; }
    public Guid OwnerWorkerId { get; set; }
    public Worker OwnerWorker { get; set; } = null!;
    /// <summary>
    /// The same mount key, configuration version and workspace root triple also appears on
    /// PipelineSnapshotReservation.
    /// </summary>
    public string StorageMountKey { get; set; } = string.Empty;
    public long StorageConfigurationVersion { get; set; }
    public string WorkspaceRootPath { get; set; } = string.Empty;
    public string RelativePayloadPath { get; set; } = null!;
    /// <summary>
    /// Both sizes are null until measured.
    /// </summary>
    public long? UncompressedSizeBytes { get; set; }
    public long? CompressedSizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public PipelineCheckpointArchiveFormat ArchiveFormat { get; set; } =
        PipelineCheckpointArchiveFormat.TarGzipV1;
    public string Pipeline { get; set; } = string.Empty;
    public Guid? PipelineScriptId { get; set; }
    public string PipelineVersion { get; set; } = null!;
    public string ImageDigest { get; set; } = null!;
    public string RuntimeContractVersion { get; set; } = null!;
    public Guid? InputBundleId { get; set; }
    public Guid? InputArtifactId { get; set; }
    public string InputFingerprint { get; set; } = null!;
    public string ParameterFingerprint { get; set; } = null!;
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? ReadyAt { get; set; }
    public DateTime? FailedAt { get; set; }
    public DateTime? LastVerifiedAt { get; set; }
    /// <summary>
    /// Mutation and restore leases are each an id paired with an expiry time, both nullable.
    /// </summary>
    public DateTime? MutationLeaseExpiresAt { get; set; }
    public Guid? MutationLeaseId { get; set; }
    public DateTime? RestoreLeaseExpiresAt { get; set; }
    public Guid? RestoreLeaseId { get; set; }
    /// <summary>
    /// The Pending fields mirror the current request, contract, name, metadata, excluded paths,
    /// stage, attempt, provenance and fingerprint values, and all of them are nullable.
    /// </summary>
    public Guid? PendingReplacementRequestId { get; set; }
    public string? PendingReplacementContractVersion { get; set; }
    public string? PendingReplacementName { get; set; }
    public string? PendingReplacementMetadataJson { get; set; }
    public string? PendingReplacementExcludedPathsJson { get; set; }
    public string? PendingReplacementStageKey { get; set; }
    public double? PendingReplacementStageProgress { get; set; }
    public Guid? PendingReplacementAttemptId { get; set; }
    public Guid? PendingPipelineScriptId { get; set; }
    public string? PendingPipelineVersion { get; set; }
    public string? PendingImageDigest { get; set; }
    public string? PendingRuntimeContractVersion { get; set; }
    public Guid? PendingInputBundleId { get; set; }
    public Guid? PendingInputArtifactId { get; set; }
    public string? PendingInputFingerprint { get; set; }
    public string? PendingParameterFingerprint { get; set; }
    /// <summary>
    /// A counter that starts at 1, separate from Generation and from PipelineVersion.
    /// </summary>
    public long Version { get; set; } = 1;
    /// <summary>
    /// The other side of PipelineSnapshotReservation.CheckpointId, and null when no reservation is
    /// attached.
    /// </summary>
    public PipelineSnapshotReservation? Reservation { get; set; }
}
