namespace AlraLix.Contracts.Workers;

/// <summary>
/// Login request from a worker: an optional existing worker id and primary pool, the registration
/// secret, the pool display name, the cross-pool setting, node, worker name and version.
/// </summary>
public sealed class WorkerLoginRequest
{
    public Guid? ExistingWorkerId { get; set; }
    public Guid? PrimaryPoolId { get; set; }
    public string RegistrationSecret { get; set; } = string.Empty;
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    /// <summary>
    /// Starts true when not set.
    /// </summary>
    public bool AcceptsCrossPoolRequests { get; set; } = true;
    public string NodeName { get; set; } = string.Empty;
    public string WorkerName { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
}
