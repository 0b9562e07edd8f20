/*
 * Resource-reporting and storage-control shapes exchanged with workers. WorkerResourceReportDto is
 * the top-level report: RAM and scratch space, assignment counts, drain state, container runtime
 * and registry status, package update status, and lists of GPUs, storage mounts, snapshots, active
 * jobs and utilization samples. WorkerResourceMetadataDto repeats many of those lists and package
 * fields, next to a Schema string and a local drain flag. Browse, directory-mutation and
 * path-validation requests each carry a mount key, a relative path and an optional configuration
 * version. WorkerStorageConfigurationDto holds versioned per-mount path settings, and rejections
 * point to them by mount key and desired version.
 */
namespace AlraLix.Contracts.Workers;

/// <summary>
/// Byte accounting for one snapshot of a job checkpoint; AttemptId is optional while JobId and
/// CheckpointId are not, and State is a free-form string.
/// </summary>
public sealed class WorkerSnapshotResourceDto
{
    public Guid JobId { get; set; }
    public Guid CheckpointId { get; set; }
    public Guid? AttemptId { get; set; }
    public string MountKey { get; set; } = string.Empty;
    public string State { get; set; } = string.Empty;
    /// <summary>
    /// Reserved, used and staging bytes are stored as separate 64-bit counts; the type does not
    /// relate them to each other or to the totals on mounts and reports.
    /// </summary>
    public long ReservedBytes { get; set; }
    public long UsedBytes { get; set; }
    public long StagingBytes { get; set; }
}

public sealed class WorkerStorageBrowseRequestDto
{
    public string MountKey { get; set; } = string.Empty;
    public string RelativePath { get; set; } = string.Empty;
    public long? ConfigurationVersion { get; set; }
}

public sealed class WorkerStorageBrowseResultDto
{
    public string MountKey { get; set; } = string.Empty;
    public string CurrentRelativePath { get; set; } = string.Empty;
    public string CanonicalCurrentPath { get; set; } = string.Empty;
    /// <summary>
    /// Starts as the shared empty array. IsTruncated is a separate flag, so the list alone does not
    /// show whether entries were cut off.
    /// </summary>
    public IReadOnlyList<WorkerStorageDirectoryEntryDto> Directories { get; set; } = Array.Empty<WorkerStorageDirectoryEntryDto>();
    public bool IsTruncated { get; set; }
    /// <summary>
    /// Nullable on both the browse request and its result, so either side can leave it out; the
    /// type does not compare it with any other version.
    /// </summary>
    public long? ConfigurationVersion { get; set; }
}

public sealed class WorkerStorageDirectoryEntryDto
{
    public string Name { get; set; } = string.Empty;
    public string RelativePath { get; set; } = string.Empty;
    public bool IsAccessible { get; set; }
    public bool IsMountBoundary { get; set; }
    public string? UnavailableReason { get; set; }
}

public sealed class WorkerStorageDirectoryMutationRequestDto
{
    public string MountKey { get; set; } = string.Empty;
    public string ParentRelativePath { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public long? ConfigurationVersion { get; set; }
}

public sealed class WorkerStoragePathValidationRequestDto
{
    public string MountKey { get; set; } = string.Empty;
    public string RelativePath { get; set; } = string.Empty;
    public long? ConfigurationVersion { get; set; }
}

public sealed class WorkerStoragePathValidationResultDto
{
    /// <summary>
    /// The expected mount key is required and the observed one is nullable, so a result can carry
    /// no observed mount at all.
    /// </summary>
    public string ExpectedMountKey { get; set; } = string.Empty;
    public string? ObservedMountKey { get; set; }
    public string CurrentRelativePath { get; set; } = string.Empty;
    public string CanonicalPath { get; set; } = string.Empty;
    /// <summary>
    /// The five permission flags and IsValid are each set on their own; nothing here computes
    /// IsValid from the flags.
    /// </summary>
    public bool CanTraverse { get; set; }
    public bool CanRead { get; set; }
    public bool CanCreate { get; set; }
    public bool CanWrite { get; set; }
    public bool CanDelete { get; set; }
    public bool IsValid { get; set; }
    public string? FailureReason { get; set; }
}

public sealed class WorkerStorageConfigurationDto
{
    public long Version { get; set; }
    /// <summary>
    /// SchemaVersion starts at 1 and is separate from Version, the long counter that path entries
    /// and rejections also carry.
    /// </summary>
    public int SchemaVersion { get; set; } = 1;
    public IReadOnlyList<WorkerStoragePathConfigurationDto> Paths { get; set; } = Array.Empty<WorkerStoragePathConfigurationDto>();
}

public sealed class WorkerStoragePathConfigurationDto
{
    public string MountKey { get; set; } = string.Empty;
    public long Version { get; set; }
    public string Path { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to 100 when a path entry does not set it.
    /// </summary>
    public int Priority { get; set; } = 100;
    public bool IsHeld { get; set; }
}

public sealed class WorkerStorageConfigurationRejectionDto
{
    public string MountKey { get; set; } = string.Empty;
    public long DesiredVersion { get; set; }
    public string Reason { get; set; } = string.Empty;
}

public sealed class WorkerStorageMountResourceDto
{
    public string MountKey { get; set; } = string.Empty;
    /// <summary>
    /// IdentityQuality and State are strings with the defaults "MountPointFallback" and
    /// "Unconfigured", not enums, so the type accepts any text.
    /// </summary>
    public string IdentityQuality { get; set; } = "MountPointFallback";
    public string CanonicalMountPoint { get; set; } = string.Empty;
    public IReadOnlyList<string> Aliases { get; set; } = Array.Empty<string>();
    public string? Label { get; set; }
    public string? VolumeUuid { get; set; }
    public long TotalBytes { get; set; }
    public long FreeBytes { get; set; }
    public bool IsReadOnly { get; set; }
    public string FileSystemType { get; set; } = string.Empty;
    public string Source { get; set; } = string.Empty;
    public string State { get; set; } = "Unconfigured";
    public bool IsAccessible { get; set; }
    public bool IsWritable { get; set; }
    public string? ConfiguredPath { get; set; }
    public long? AppliedConfigurationVersion { get; set; }
    public int? Priority { get; set; }
    public bool IsHeld { get; set; }
    public string? UnavailableReason { get; set; }
    public string? ObservedPathOwnerMountKey { get; set; }
    public string? ObservedPathOwnerMountPoint { get; set; }
    /// <summary>
    /// These per-mount snapshot totals match the report-level fields of the same names; the type
    /// does not add them up from any snapshot list.
    /// </summary>
    public long ReservedSnapshotBytes { get; set; }
    public long UsedSnapshotBytes { get; set; }
    public long SnapshotStagingBytes { get; set; }
    public int RetainedSnapshotCount { get; set; }
}

public class WorkerResourceReportDto
{
    /// <summary>
    /// Provider metadata travels as raw JSON text in a string, not as a parsed JsonElement.
    /// </summary>
    public string? ProviderMetadataJson { get; set; }
    public int ResourceSchemaVersion { get; set; } = 1;
    public long TotalRamBytes { get; set; }
    public long FreeRamBytes { get; set; }
    public long TotalScratchBytes { get; set; }
    public long FreeScratchBytes { get; set; }
    /// <summary>
    /// Defaults to one concurrent assignment when not set.
    /// </summary>
    public int MaxConcurrentAssignments { get; set; } = 1;
    public int ActiveAssignmentCount { get; set; }
    public bool IsDraining { get; set; }
    public DateTime? DrainRequestedAt { get; set; }
    /// <summary>
    /// This flag and RegistryReachable both default to true, so a deserialized report that leaves
    /// them out keeps reading as available.
    /// </summary>
    public bool ContainerRuntimeAvailable { get; set; } = true;
    public string ContainerRuntimeKind { get; set; } = string.Empty;
    public bool RegistryReachable { get; set; } = true;
    public DateTime? RegistryCheckedAt { get; set; }
    public string? RegistryStatus { get; set; }
    public IReadOnlyList<Guid> ActiveJobIds { get; set; } = Array.Empty<Guid>();
    public IReadOnlyList<Guid> ActiveAllocationIds { get; set; } = Array.Empty<Guid>();
    public IReadOnlyList<WorkerDeploymentLoginReportDto> DeploymentLogins { get; set; } = Array.Empty<WorkerDeploymentLoginReportDto>();
    public IReadOnlyList<WorkerGpuResourceDto> Gpus { get; set; } = Array.Empty<WorkerGpuResourceDto>();
    public IReadOnlyList<WorkerStorageMountResourceDto> StorageMounts { get; set; } = Array.Empty<WorkerStorageMountResourceDto>();
    public IReadOnlyList<string> RecoverableStorageMountKeys { get; set; } = Array.Empty<string>();
    public IReadOnlyList<WorkerStorageConfigurationRejectionDto> StorageConfigurationRejections { get; set; } = Array.Empty<WorkerStorageConfigurationRejectionDto>();
    public long ReservedSnapshotBytes { get; set; }
    public long UsedSnapshotBytes { get; set; }
    public long SnapshotStagingBytes { get; set; }
    public int RetainedSnapshotCount { get; set; }
    public IReadOnlyList<WorkerActiveJobResourceDto> ActiveJobResources { get; set; } = Array.Empty<WorkerActiveJobResourceDto>();
    public IReadOnlyList<WorkerSnapshotResourceDto> Snapshots { get; set; } = Array.Empty<WorkerSnapshotResourceDto>();
    /// <summary>
    /// Plain version strings; nothing here orders or checks them.
    /// </summary>
    public IReadOnlyList<string> SupportedCheckpointContractVersions { get; set; } = Array.Empty<string>();
    public IReadOnlyList<WorkerUtilizationSampleDto> UtilizationSamples { get; set; } = Array.Empty<WorkerUtilizationSampleDto>();
    /// <summary>
    /// The package update fields match those on WorkerResourceMetadataDto by name and type.
    /// </summary>
    public bool PackageUpdateAvailable { get; set; }
    public string? PackageInstalledVersion { get; set; }
    public string? PackageCandidateVersion { get; set; }
    public DateTime? PackageUpdateCheckedAt { get; set; }
    public string? PackageUpdateStatus { get; set; }
}

public class WorkerResourceMetadataDto
{
    /// <summary>
    /// A free-form string here, whereas the report uses an int ResourceSchemaVersion that defaults
    /// to 1.
    /// </summary>
    public string Schema { get; set; } = string.Empty;
    public string? ProviderMetadataJson { get; set; }
    /// <summary>
    /// Only this type has LocalDrainRequested; the report carries IsDraining and DrainRequestedAt
    /// instead.
    /// </summary>
    public bool LocalDrainRequested { get; set; }
    public bool PackageUpdateAvailable { get; set; }
    public string? PackageInstalledVersion { get; set; }
    public string? PackageCandidateVersion { get; set; }
    public DateTime? PackageUpdateCheckedAt { get; set; }
    public string? PackageUpdateStatus { get; set; }
    public IReadOnlyList<WorkerActiveJobResourceDto> ActiveJobResources { get; set; } = Array.Empty<WorkerActiveJobResourceDto>();
    public IReadOnlyList<WorkerStorageMountResourceDto> StorageMounts { get; set; } = Array.Empty<WorkerStorageMountResourceDto>();
    public IReadOnlyList<WorkerSnapshotResourceDto> Snapshots { get; set; } = Array.Empty<WorkerSnapshotResourceDto>();
    public IReadOnlyList<string> SupportedCheckpointContractVersions { get; set; } = Array.Empty<string>();
    public IReadOnlyList<string> RecoverableStorageMountKeys { get; set; } = Array.Empty<string>();
    public IReadOnlyList<WorkerStorageConfigurationRejectionDto> StorageConfigurationRejections { get; set; } = Array.Empty<WorkerStorageConfigurationRejectionDto>();
}

public class WorkerUtilizationSampleDto
{
    public DateTime ObservedAtUtc { get; set; }
    /// <summary>
    /// Nullable, so a sample can hold GPU figures without a CPU reading.
    /// </summary>
    public double? CpuUtilizationPercent { get; set; }
    public IReadOnlyList<WorkerGpuUtilizationSampleDto> Gpus { get; set; } = Array.Empty<WorkerGpuUtilizationSampleDto>();
}
