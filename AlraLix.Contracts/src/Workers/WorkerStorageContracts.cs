/*
 * Limits and string vocabularies for worker storage: caps on mounts, paths and payload sizes,
 * mount states, the phases in which a storage problem is detected, and how reliably a mount's
 * identity is known.
 */
namespace AlraLix.Contracts.Workers;

public static class WorkerStorageContractLimits
{
    public const int MaxMounts = 128;
    public const int MaxAliasesPerMount = 32;
    public const int MaxConfiguredPaths = 128;
    public const int MaxDirectoryEntries = 500;
    public const int MaxDirectoryNameLength = 255;
    public const int MaxMountKeyLength = 256;
    /// <summary>
    /// The same 4096 cap as the checkpoint contract's MaxPathLength.
    /// </summary>
    public const int MaxPathLength = 4096;
    public const int MaxLabelLength = 256;
    public const int MaxReasonLength = 1024;
    /// <summary>
    /// 64 * 1024 is 65536 bytes, while a command result may reach 256 * 1024, that is 262144 bytes,
    /// four times as much.
    /// </summary>
    public const int MaxCommandPayloadBytes = 64 * 1024;
    public const int MaxCommandResultBytes = 256 * 1024;
    public const int MaxFailureDetailsJsonBytes = 8192;
    /// <summary>
    /// The default priority of 100 lies between MinimumPriority 1 and MaximumPriority 10000.
    /// </summary>
    public const int DefaultPriority = 100;
    public const int MinimumPriority = 1;
    public const int MaximumPriority = 10000;
}

/// <summary>
/// Mount state strings equal their member names, so the stored text and the constant name match.
/// </summary>
public static class WorkerStorageMountStates
{
    public const string Unconfigured = "Unconfigured";
    public const string Ready = "Ready";
    public const string Held = "Held";
    public const string Applying = "Applying";
    public const string Unmounted = "Unmounted";
    public const string Unavailable = "Unavailable";
    public const string Stale = "Stale";
}

public static class WorkerStorageDetectionPhases
{
    public const string AssignmentValidation = "AssignmentValidation";
    public const string WorkspaceAccess = "WorkspaceAccess";
    public const string ContainerStart = "ContainerStart";
    public const string ActiveJobSample = "ActiveJobSample";
    public const string OutputFinalization = "OutputFinalization";
    public const string Recovery = "Recovery";
    public const string Cleanup = "Cleanup";
}

/// <summary>
/// Identity qualities named from a stable volume identity, through source and device, down to a
/// fallback on the mount point.
/// </summary>
public static class WorkerStorageIdentityQualities
{
    public const string StableVolume = "StableVolume";
    public const string SourceAndDevice = "SourceAndDevice";
    public const string MountPointFallback = "MountPointFallback";
}
