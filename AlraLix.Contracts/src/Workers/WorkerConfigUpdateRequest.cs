namespace AlraLix.Contracts.Workers;

/// <summary>
/// Changes worker settings; every property is nullable, so a request can carry any subset of them.
/// </summary>
public class WorkerConfigUpdateRequest
{
    public string? Capabilities { get; set; }
    public string? CapabilityClass { get; set; }
    public int? MaxConcurrentAssignments { get; set; }
    public bool? HttpPollingFallbackEnabled { get; set; }
    public WorkerRemoteConfigurationDto? RemoteConfiguration { get; set; }
}
