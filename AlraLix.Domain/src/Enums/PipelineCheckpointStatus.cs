/*
 * Pipeline checkpoint states, explicitly numbered from Requested (0) to Deleting (11), twelve
 * members in all.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointStatus
{
    Requested = 0,
    Reserving = 1,
    AwaitingPreviousPayloadDeletion = 2,
    Creating = 3,
    Compressing = 4,
    Verifying = 5,
    ReadyLocal = 6,
    SkippedInsufficientSnapshotCapacity = 7,
    Failed = 8,
    Cancelled = 9,
    Unavailable = 10,
    Deleting = 11,
}
