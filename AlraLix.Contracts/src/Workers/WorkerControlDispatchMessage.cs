namespace AlraLix.Contracts.Workers;

/// <summary>
/// Control message sent to a worker: a control type, optional command, job, attempt, lease and pool
/// ids, a reason, an optional payload with its content type, and a creation time.
/// </summary>
public class WorkerControlDispatchMessage
{
    /// <summary>
    /// Starts at 1 when not set.
    /// </summary>
    public int DispatchVersion { get; set; } = 1;
    public Guid? CommandId { get; set; }
    public Guid WorkerId { get; set; }
    public string ControlType { get; set; } = string.Empty;
    public string LoginToken { get; set; } = string.Empty;
    public Guid? JobId { get; set; }
    public Guid? AttemptId { get; set; }
    public Guid? LeaseId { get; set; }
    public Guid? PoolId { get; set; }
    public string Reason { get; set; } = string.Empty;
    public string? PayloadJson { get; set; }
    public string? PayloadContentType { get; set; }
    public DateTime CreatedAtUtc { get; set; }
}
