namespace AlraLix.Contracts.Workers;

/// <summary>
/// Login reply to a worker: the pool it joined and its primary pool, API address, worker id and
/// name, API token, Nats connection details, a start-drained flag, a registry probe address and
/// default capabilities.
/// </summary>
public sealed class WorkerLoginResponse
{
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public Guid PrimaryPoolId { get; set; }
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    public bool AcceptsCrossPoolRequests { get; set; }
    public string ApiBaseUrl { get; set; } = string.Empty;
    public Guid WorkerId { get; set; }
    public string WorkerName { get; set; } = string.Empty;
    public string ApiToken { get; set; } = string.Empty;
    /// <summary>
    /// Starts as a new object, so Nats holds a value unless it is set to null.
    /// </summary>
    public WorkerNatsCredentialDto Nats { get; set; } = new();
    public bool StartDrained { get; set; }
    public string RegistryProbeUrl { get; set; } = string.Empty;
    public string DefaultCapabilities { get; set; } = string.Empty;
    public string DefaultCapabilityClass { get; set; } = string.Empty;
}
