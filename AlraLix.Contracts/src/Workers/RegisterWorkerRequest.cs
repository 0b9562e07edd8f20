/*
 * Describes a worker signing up: optional ids and a resource report, names, capabilities, version
 * and pool settings.
 */
namespace AlraLix.Contracts.Workers;

public class RegisterWorkerRequest
{
    /// <summary>
    /// WorkerId, ProviderInstanceId, PrimaryPoolId and ResourceReport are all nullable, so a
    /// request may carry none of them.
    /// </summary>
    public Guid? WorkerId { get; set; }
    public bool IsEphemeral { get; set; }
    public string? ProviderInstanceId { get; set; }
    public Guid? PrimaryPoolId { get; set; }
    public WorkerResourceReportDto? ResourceReport { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Node { get; set; } = string.Empty;
    public string Capabilities { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = "default";
    /// <summary>
    /// Kind and Provider both default to OnPrem, and CapabilityClass defaults to default, when not
    /// set.
    /// </summary>
    public string Kind { get; set; } = "OnPrem";
    public string Provider { get; set; } = "OnPrem";
    public string Version { get; set; } = string.Empty;
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    /// <summary>
    /// Starts true, so a request that leaves it unset accepts cross-pool requests.
    /// </summary>
    public bool AcceptsCrossPoolRequests { get; set; } = true;
}
