namespace AlraLix.Contracts.Workers;

/// <summary>
/// Shows one worker's credential state: whether its API token is active, with issue and revoke
/// times, and the Nats credential id with issue, expiry and revoke times.
/// </summary>
public sealed class WorkerCredentialStatusDto
{
    public Guid WorkerId { get; set; }
    public bool ApiTokenActive { get; set; }
    public DateTime? ApiTokenIssuedAt { get; set; }
    public DateTime? ApiTokenRevokedAt { get; set; }
    public string NatsCredentialId { get; set; } = string.Empty;
    public DateTime? NatsCredentialIssuedAt { get; set; }
    public DateTime? NatsCredentialExpiresAt { get; set; }
    public DateTime? NatsCredentialRevokedAt { get; set; }
}
