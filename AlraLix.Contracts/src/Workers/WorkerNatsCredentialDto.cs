namespace AlraLix.Contracts.Workers;

/// <summary>
/// Connection details for Nats: URL, TLS mode and CA text, credentials content, username, password,
/// token, stream name and an optional expiry.
/// </summary>
public sealed class WorkerNatsCredentialDto
{
    public string Url { get; set; } = string.Empty;
    /// <summary>
    /// TlsMode defaults to Require and StreamName to PIX_DISPATCH when not set.
    /// </summary>
    public string TlsMode { get; set; } = "Require";
    public string TlsCaPem { get; set; } = string.Empty;
    public string CredentialsContent { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
    public string StreamName { get; set; } = "PIX_DISPATCH";
    public DateTime? ExpiresAt { get; set; }
}
