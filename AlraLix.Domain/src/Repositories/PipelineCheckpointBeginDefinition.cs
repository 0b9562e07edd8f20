/*
 * Groups the inputs for starting a pipeline checkpoint into one immutable record with value
 * equality: job, attempt, worker and request identifiers, display and storage settings, pipeline
 * provenance, and input fingerprints.
 */
namespace AlraLix.Domain.Repositories;

/// <summary>
/// The current time arrives as NowUtc next to MutationLeaseDuration instead of being read inside
/// the record. Nullable members may be left empty, while the JSON strings and both fingerprints are
/// non-nullable.
/// </summary>
public sealed record PipelineCheckpointBeginDefinition(
    Guid JobId,
    Guid CreatingAttemptId,
    Guid OwnerWorkerId,
    Guid RequestId,
    string ContractVersion,
    string Name,
    string DisplayMetadataJson,
    string ExcludedPathsJson,
    string? DisplayStageKey,
    double? DisplayStageProgress,
    string? StorageMountKey,
    string WorkspaceRootPath,
    long StorageConfigurationVersion,
    long InitialReservationBytes,
    long MountHeadroomBytes,
    int WorkerFreshnessSeconds,
    Guid? PipelineScriptId,
    string? Pipeline,
    string? PipelineVersion,
    string? ImageDigest,
    string? RuntimeContractVersion,
    Guid? InputBundleId,
    Guid? InputArtifactId,
    string InputFingerprint,
    string ParameterFingerprint,
    DateTime NowUtc,
    TimeSpan MutationLeaseDuration);
