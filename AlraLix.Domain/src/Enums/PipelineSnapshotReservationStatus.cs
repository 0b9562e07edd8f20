/*
 * Snapshot reservation states: Active (0) or Released (1).
 */
namespace AlraLix.Domain.Enums;

public enum PipelineSnapshotReservationStatus
{
    Active = 0,
    Released = 1,
}
