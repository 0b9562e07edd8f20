/*
 * Reports one checkpoint state change: its id, a transition version, the new state, reserved bytes
 * and a terminal flag.
 */
namespace AlraLix.Contracts.Workers;

public sealed class PipelineCheckpointTransitionResponse
{
    public Guid CheckpointId { get; set; }
    public long TransitionVersion { get; set; }
    public string State { get; set; } = string.Empty;
    public long ReservedBytes { get; set; }
    public bool IsTerminal { get; set; }
}
