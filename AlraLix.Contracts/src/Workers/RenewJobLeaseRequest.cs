/*
 * Asks to extend one job lease held by a worker.
 */
namespace AlraLix.Contracts.Workers;

public class RenewJobLeaseRequest
{
    public Guid WorkerId { get; set; }
    public Guid LeaseId { get; set; }
    /// <summary>
    /// Defaults to 300 when not set.
    /// </summary>
    public int LeaseSeconds { get; set; } = 300;
}
