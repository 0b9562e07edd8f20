namespace AlraLix.Contracts.Workers;

/// <summary>
/// Sets or clears a worker's draining flag, with an optional reason.
/// </summary>
public class WorkerDrainRequest
{
    public bool IsDraining { get; set; }
    public string? Reason { get; set; }
}
