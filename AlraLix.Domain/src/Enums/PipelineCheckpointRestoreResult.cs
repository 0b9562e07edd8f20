/*
 * Results of restoring a pipeline checkpoint; NotAttempted is zero, so
 * default(PipelineCheckpointRestoreResult) is NotAttempted, and Restored is 1.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointRestoreResult
{
    NotAttempted = 0,
    Restored = 1,
    CheckpointLocalToDifferentWorker = 2,
    CheckpointLocalToDifferentMount = 3,
    CheckpointUnavailable = 4,
    CheckpointIncompatible = 5,
    MissingPayload = 6,
    ChecksumMismatch = 7,
    UnsafeArchive = 8,
    RestoreFailed = 9,
}
