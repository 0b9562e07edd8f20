/*
 * Names the worker and the lease to give back, with a free-text reason.
 */
namespace AlraLix.Contracts.Workers;

public class ReleaseJobAssignmentRequest
{
    public Guid WorkerId { get; set; }
    public Guid LeaseId { get; set; }
    public string Reason { get; set; } = string.Empty;
}
