/*
 * Asks to release a capacity lease held for a job, naming the worker, lease, job and a reason.
 */
namespace AlraLix.Contracts.Workers;

public sealed class ReleaseWorkerCapacityLeaseRequest
{
    public Guid WorkerId { get; set; }
    public Guid LeaseId { get; set; }
    public Guid JobId { get; set; }
    public string Reason { get; set; } = string.Empty;
}
