namespace AlraLix.Contracts.Workers;

/// <summary>
/// Status snapshot of one worker node: identity, pool membership, last heartbeat and current job,
/// draining and assignment counts, configuration, RAM and scratch totals and free amounts,
/// container runtime and registry reachability, and package update state.
/// </summary>
public class WorkerNodeStatusResponse
{
    public Guid WorkerId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Node { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string Provider { get; set; } = string.Empty;
    public string Capabilities { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public Guid PrimaryPoolId { get; set; }
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    public bool AcceptsCrossPoolRequests { get; set; }
    public DateTime LastHeartbeat { get; set; }
    /// <summary>
    /// Nullable, so a node may report no current job.
    /// </summary>
    public Guid? CurrentJobId { get; set; }
    /// <summary>
    /// CanAcceptJobs and IsDraining are separate fields, so a reader has to check both of them.
    /// </summary>
    public bool CanAcceptJobs { get; set; }
    public bool IsDraining { get; set; }
    public DateTime? DrainRequestedAt { get; set; }
    /// <summary>
    /// ActiveAssignmentCount is reported next to MaxConcurrentAssignments, so the two can be
    /// compared directly.
    /// </summary>
    public int ActiveAssignmentCount { get; set; }
    public int MaxConcurrentAssignments { get; set; }
    public bool HttpPollingFallbackEnabled { get; set; }
    public DateTime? ConfigurationUpdatedAt { get; set; }
    /// <summary>
    /// Both configuration objects are nullable, so a status may carry neither of them.
    /// </summary>
    public WorkerRemoteConfigurationDto? RemoteConfiguration { get; set; }
    public WorkerStorageConfigurationDto? StorageConfiguration { get; set; }
    /// <summary>
    /// RAM and scratch amounts are bytes, given as totals with free amounts beside them.
    /// </summary>
    public long TotalRamBytes { get; set; }
    public long FreeRamBytes { get; set; }
    public long TotalScratchBytes { get; set; }
    public long FreeScratchBytes { get; set; }
    public bool ContainerRuntimeAvailable { get; set; }
    public string ContainerRuntimeKind { get; set; } = string.Empty;
    public bool RegistryReachable { get; set; }
    public string? RegistryStatus { get; set; }
    public bool PackageUpdateAvailable { get; set; }
    /// <summary>
    /// Apart from PackageUpdateAvailable, the package fields are nullable, so a status can leave
    /// them unset.
    /// </summary>
    public string? PackageInstalledVersion { get; set; }
    public string? PackageCandidateVersion { get; set; }
    public DateTime? PackageUpdateCheckedAt { get; set; }
    public string? PackageUpdateStatus { get; set; }
}
