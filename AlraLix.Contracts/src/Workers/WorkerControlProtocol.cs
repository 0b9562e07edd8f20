/*
 * Remote worker settings and the record of a worker registration secret. Every setting in
 * WorkerRemoteConfigurationDto is nullable, so a payload can supply any subset of them. The secret
 * record holds pool and endpoint defaults, lifetime timestamps and status flags.
 */
namespace AlraLix.Contracts.Workers;

public class WorkerRemoteConfigurationDto
{
    public string? Name { get; set; }
    public string? Node { get; set; }
    public string? Pipeline { get; set; }
    public string? Capabilities { get; set; }
    public string? CapabilityClass { get; set; }
    /// <summary>
    /// Nullable separately from PrimaryPoolDisplayName, so either one can be present without the
    /// other.
    /// </summary>
    public Guid? PrimaryPoolId { get; set; }
    public string? PrimaryPoolDisplayName { get; set; }
    public bool? AcceptsCrossPoolRequests { get; set; }
    public int? MaxParallelJobs { get; set; }
    public bool? HttpPollingFallbackEnabled { get; set; }
    /// <summary>
    /// Durations are whole seconds in int fields whose names end in Seconds; null here is a
    /// different value from 0.
    /// </summary>
    public int? HeartbeatSeconds { get; set; }
    public int? ReserveSeconds { get; set; }
    public int? ApiFailureBackoffInitialSeconds { get; set; }
    public int? ApiFailureBackoffMaxSeconds { get; set; }
    public int? LeaseSeconds { get; set; }
    public int? LeaseRenewalSeconds { get; set; }
    public bool? ShutdownWhenIdle { get; set; }
    public int? IdleShutdownSeconds { get; set; }
    public string? ContainerRuntimeCommand { get; set; }
    /// <summary>
    /// A single string rather than a list; this type does not define its format.
    /// </summary>
    public string? ContainerRuntimeCandidates { get; set; }
    public int? ContainerPullTimeoutSeconds { get; set; }
    public string? ContainerNetwork { get; set; }
    public bool? RemoveContainerAfterExit { get; set; }
    public bool? EnforceContainerMemoryLimit { get; set; }
    public bool? RequireContainerRuntime { get; set; }
    public string? RegistryProbeUrl { get; set; }
    public bool? RequireRegistryReachability { get; set; }
}

public class WorkerRegistrationSecretDto
{
    public Guid Id { get; set; }
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public string NatsUrl { get; set; } = string.Empty;
    public string RegistryPullUrl { get; set; } = string.Empty;
    public string DefaultWorkerName { get; set; } = string.Empty;
    public string DefaultCapabilities { get; set; } = string.Empty;
    public string DefaultCapabilityClass { get; set; } = string.Empty;
    public bool StartDrained { get; set; }
    public string? Description { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    public Guid? RevokedByUserId { get; set; }
    public DateTime? UsedAt { get; set; }
    public Guid? UsedByWorkerId { get; set; }
    /// <summary>
    /// These flags are stored and set on their own; nothing in the type works them out from
    /// ExpiresAt, RevokedAt or UsedAt.
    /// </summary>
    public bool IsExpired { get; set; }
    public bool IsRevoked { get; set; }
    public bool IsUsed { get; set; }
}
