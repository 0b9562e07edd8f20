/*
 * Holds a pool registration secret with the API, NATS and registry URLs, and the default worker
 * name, capabilities and class it carries. It also records creation, expiry and revocation. Single
 * fields for UsedAt and UsedByWorkerId mean the row records at most one use.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Entities;

public class WorkerRegistrationSecret
{
    public Guid Id { get; set; }
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string SecretHash { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public string NatsUrl { get; set; } = string.Empty;
    public string RegistryPullUrl { get; set; } = string.Empty;
    public string DefaultWorkerName { get; set; } = string.Empty;
    /// <summary>
    /// Capabilities default to "*" and class to "default"; StartDrained stays false unless set.
    /// </summary>
    public string DefaultCapabilities { get; set; } = "*";
    public string DefaultCapabilityClass { get; set; } = "default";
    public bool StartDrained { get; set; }
    public string? Description { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    public Guid? RevokedByUserId { get; set; }
    public User? RevokedByUser { get; set; }
    public DateTime? UsedAt { get; set; }
    public Guid? UsedByWorkerId { get; set; }
    public Worker? UsedByWorker { get; set; }
}
