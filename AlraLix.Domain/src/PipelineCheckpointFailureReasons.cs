/*
 * Stable reason codes for pipeline checkpoint failures; each value equals its member name through
 * nameof, so a rename changes the code. They cover a checkpoint held by another worker or mount,
 * or unavailable, incompatible or busy; owner availability and capacity; snapshot capacity and
 * archive limits or creation; missing payloads, checksum mismatches and unsafe archives; and
 * restore failure, lost lease, timeout and cancellation.
 */
namespace AlraLix.Domain;

public static class PipelineCheckpointFailureReasons
{
    public const string CheckpointLocalToDifferentWorker = nameof(CheckpointLocalToDifferentWorker);
    public const string CheckpointLocalToDifferentMount = nameof(CheckpointLocalToDifferentMount);
    public const string CheckpointUnavailable = nameof(CheckpointUnavailable);
    public const string CheckpointIncompatible = nameof(CheckpointIncompatible);
    public const string CheckpointOwnerUnavailable = nameof(CheckpointOwnerUnavailable);
    public const string CheckpointOwnerCapacityUnavailable = nameof(CheckpointOwnerCapacityUnavailable);
    public const string CheckpointBusy = nameof(CheckpointBusy);
    public const string InsufficientSnapshotCapacity = nameof(InsufficientSnapshotCapacity);
    public const string PreviousPayloadDeletionFailed = nameof(PreviousPayloadDeletionFailed);
    public const string ArchiveLimitExceeded = nameof(ArchiveLimitExceeded);
    public const string ArchiveCreationFailed = nameof(ArchiveCreationFailed);
    public const string PayloadMissing = nameof(PayloadMissing);
    public const string ChecksumMismatch = nameof(ChecksumMismatch);
    public const string UnsafeArchive = nameof(UnsafeArchive);
    public const string RestoreFailed = nameof(RestoreFailed);
    public const string LeaseLost = nameof(LeaseLost);
    public const string TimedOut = nameof(TimedOut);
    public const string Cancelled = nameof(Cancelled);
}
