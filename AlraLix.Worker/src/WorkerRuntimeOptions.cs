/*
 * Plain settable properties that the configuration binder fills by name. Any key missing from the
 * section keeps the default set here: empty text, 0, false, Guid.Empty, or null for WorkerId. In
 * the shown code, Program passes the whole object to the data path resolver and the state store.
 * It gives the two container runtime fields to the candidate resolver. WorkerApiClient reads only
 * ApiBaseUrl and Token.
 */
namespace AlraLix.Worker.Options;

/// <summary>
/// The worker's settings, bound from the configuration section "Worker". Per-login clients get a
/// copy whose pool, token, URL and worker id come from the login.
/// </summary>
public sealed class WorkerRuntimeOptions
{
    /// <summary>
    /// WorkerApiClient passes this through WorkerBootstrapLoginClient.NormalizeBaseUrl before using
    /// it as its base address.
    /// </summary>
    public string ApiBaseUrl { get; set; } = string.Empty;
    public bool AllowInvalidApiCertificate { get; set; }
    /// <summary>
    /// Sent as the bearer token on every WorkerApiClient request.
    /// </summary>
    public string Token { get; set; } = string.Empty;
    /// <summary>
    /// This is nullable, unlike PoolId, so an unset ID stays distinct from Guid.Empty.
    /// </summary>
    public Guid? WorkerId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Node { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string Provider { get; set; } = string.Empty;
    public string Capabilities { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = string.Empty;
    public bool IsEphemeral { get; set; }
    public string ProviderInstanceId { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public Guid PrimaryPoolId { get; set; }
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    public bool AcceptsCrossPoolRequests { get; set; }
    public string ConfigRoot { get; set; } = string.Empty;
    public string StateFilePath { get; set; } = string.Empty;
    public string LoginStorePath { get; set; } = string.Empty;
    public string ServiceName { get; set; } = string.Empty;
    public string Pipeline { get; set; } = string.Empty;
    /// <summary>
    /// Like every int setting here, this is 0 unless the section sets it.
    /// </summary>
    public int HeartbeatSeconds { get; set; }
    public int ReserveSeconds { get; set; }
    public int ApiFailureBackoffInitialSeconds { get; set; }
    public int ApiFailureBackoffMaxSeconds { get; set; }
    public int LeaseSeconds { get; set; }
    public int LeaseRenewalSeconds { get; set; }
    public int MaxParallelJobs { get; set; }
    public bool HttpPollingFallbackEnabled { get; set; }
    public bool RunOnce { get; set; }
    public bool ShutdownWhenIdle { get; set; }
    public int IdleShutdownSeconds { get; set; }
    public string DataRoot { get; set; } = string.Empty;
    public string TempRoot { get; set; } = string.Empty;
    public string ContainerRuntimeKind { get; set; } = string.Empty;
    /// <summary>
    /// This and ContainerRuntimeCandidates go to ContainerRuntimeResolver.GetCandidateCommands.
    /// Program takes the first resulting candidate found on PATH and only warns when none is found.
    /// </summary>
    public string ContainerRuntimeCommand { get; set; } = string.Empty;
    public string ContainerRuntimeCandidates { get; set; } = string.Empty;
    public int ContainerPullTimeoutSeconds { get; set; }
    public string ContainerNetwork { get; set; } = string.Empty;
    public bool RemoveContainerAfterExit { get; set; }
    public bool EnforceContainerMemoryLimit { get; set; }
    public bool RunContainerAsWorkerUser { get; set; }
    public string ContainerUser { get; set; } = string.Empty;
    public string DockerConfigPath { get; set; } = string.Empty;
    public string RegistryAuthFilePath { get; set; } = string.Empty;
    public string NvidiaSmiCommand { get; set; } = string.Empty;
    public bool RequireContainerRuntime { get; set; }
    public string RegistryProbeUrl { get; set; } = string.Empty;
    public bool RequireRegistryReachability { get; set; }
    public bool StartDrained { get; set; }
}
