namespace AlraLix.Worker.Services;

/// <summary>
/// What the start keeps between runs: the logged-in worker and where it reports.
/// </summary>
public sealed class WorkerNodeState
{
    public Guid WorkerId { get; init; }
    public string ApiToken { get; init; } = string.Empty;
    public Guid PoolId { get; init; }
    public string ApiBaseUrl { get; init; } = string.Empty;
}
