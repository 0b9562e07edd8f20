/*
 * Returns two lists of checkpoint ids, those to delete locally and those marked unavailable; both
 * start empty.
 */
namespace AlraLix.Contracts.Workers;

public sealed class ReconcilePipelineCheckpointsResponse
{
    public IReadOnlyList<Guid> DeleteLocalCheckpointIds { get; set; } = [];
    public IReadOnlyList<Guid> MarkedUnavailableCheckpointIds { get; set; } = [];
}
