/*
 * Lists the mount keys one worker has verified and the snapshots it holds, for checkpoint
 * reconciliation.
 */
namespace AlraLix.Contracts.Workers;

public sealed class ReconcilePipelineCheckpointsRequest
{
    public Guid WorkerId { get; set; }
    public IReadOnlyList<string> VerifiedMountKeys { get; set; } = [];
    public IReadOnlyList<WorkerSnapshotResourceDto> Snapshots { get; set; } = [];
}
