/*
 * Status report from a worker, carrying its id, status, IP address, current job, primary pool and
 * an optional resource report.
 */
namespace AlraLix.Contracts.Workers;

public class HeartbeatRequest
{
    public Guid WorkerId { get; set; }

    public string Status { get; set; } = string.Empty;

    public string IpAddress { get; set; } = string.Empty;

    public Guid? CurrentJobId { get; set; }

    /// <summary>
    /// CanAcceptJobs and AcceptsCrossPoolRequests default to true, so a sender that never sets them
    /// reports both as allowed.
    /// </summary>
    public bool CanAcceptJobs { get; set; } = true;

    public Guid? PrimaryPoolId { get; set; }

    public string PrimaryPoolDisplayName { get; set; } = string.Empty;

    public bool AcceptsCrossPoolRequests { get; set; } = true;

    public WorkerResourceReportDto? ResourceReport { get; set; }
}
