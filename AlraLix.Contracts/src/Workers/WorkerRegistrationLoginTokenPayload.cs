namespace AlraLix.Contracts.Workers;

/// <summary>
/// Content of a registration login token: a version starting at 1, the pool id and name, the API
/// address and a secret.
/// </summary>
public sealed class WorkerRegistrationLoginTokenPayload
{
    public int Version { get; set; } = 1;
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public string Secret { get; set; } = string.Empty;
}
