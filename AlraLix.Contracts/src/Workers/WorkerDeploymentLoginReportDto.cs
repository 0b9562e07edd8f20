namespace AlraLix.Contracts.Workers;

/// <summary>
/// Reports one pool login for a deployment: pool id and name, API address, optional worker id,
/// whether it is the primary pool, and a status text.
/// </summary>
public sealed class WorkerDeploymentLoginReportDto
{
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public Guid? WorkerId { get; set; }
    public bool IsPrimary { get; set; }
    public string Status { get; set; } = string.Empty;
}
