namespace AlraLix.Contracts.Workers;

/// <summary>
/// Carries control commands back to a worker in the heartbeat reply; the list starts empty.
/// </summary>
public class WorkerHeartbeatResponse
{
    public IReadOnlyList<WorkerControlDispatchMessage> Commands { get; set; } = [];
}
