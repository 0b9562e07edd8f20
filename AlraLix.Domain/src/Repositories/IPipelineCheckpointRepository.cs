/*
 * Declares persistence for pipeline checkpoints, each looked up by job or checkpoint id, together
 * with restore leases held by workers and snapshot reservations. The update methods take a request
 * id and the version the caller expects, or a definition, completion or failure object, and return
 * the updated checkpoint or a result. Methods that take a time receive it from the caller.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IPipelineCheckpointRepository
{
    Task<PipelineCheckpoint?> GetForJobAsync(Guid jobId, CancellationToken cancellationToken = default);

    Task<PipelineCheckpoint?> GetByIdAsync(Guid checkpointId, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PipelineCheckpoint>> ListForWorkerAsync(
        Guid workerId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a collection of worker ids so reservations for many workers come back in one call.
    /// </summary>
    Task<IReadOnlyList<PipelineSnapshotReservation>> ListActiveReservationsForWorkersAsync(
        IReadOnlyCollection<Guid> workerIds,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns at most take checkpoints, selected against the olderThanUtc time given.
    /// </summary>
    Task<IReadOnlyList<PipelineCheckpoint>> ListCleanupCandidatesAsync(
        DateTime olderThanUtc,
        int take,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// One call serves both acquiring and renewing a restore lease. The caller passes its own lease
    /// id, worker, storage mount key and configuration version, the current time and a lease
    /// length. The bool reports whether the call succeeded.
    /// </summary>
    Task<bool> TryAcquireOrRenewRestoreLeaseAsync(
        Guid checkpointId,
        Guid restoreLeaseId,
        Guid workerId,
        string storageMountKey,
        long storageConfigurationVersion,
        DateTime nowUtc,
        TimeSpan leaseDuration,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The release names the lease by checkpoint id and restore lease id and returns a bool.
    /// </summary>
    Task<bool> ReleaseRestoreLeaseAsync(
        Guid checkpointId,
        Guid restoreLeaseId,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Begins from a definition object and returns a begin result, not a nullable checkpoint.
    /// </summary>
    Task<PipelineCheckpointBeginResult> TryBeginAsync(
        PipelineCheckpointBeginDefinition definition,
        CancellationToken cancellationToken = default);

    Task<PipelineCheckpoint?> ConfirmPreviousPayloadDeletedAsync(
        Guid checkpointId,
        Guid requestId,
        long expectedVersion,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Progress carries the status, processed bytes, an optional total and staging bytes, guarded
    /// by request id and expected version. It returns a nullable checkpoint.
    /// </summary>
    Task<PipelineCheckpoint?> UpdateProgressAsync(
        Guid checkpointId,
        Guid requestId,
        long expectedVersion,
        PipelineCheckpointStatus status,
        long processedBytes,
        long? totalBytes,
        long stagingBytes,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);

    Task<PipelineCheckpoint?> CompleteAsync(
        PipelineCheckpointCompletion completion,
        CancellationToken cancellationToken = default);

    Task<PipelineCheckpointFailureResult> FailAsync(
        PipelineCheckpointFailure failure,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Records a payload disposition with a failure code and reason, and reports the outcome as a
    /// bool.
    /// </summary>
    Task<bool> MarkUnavailableAsync(
        Guid checkpointId,
        PipelineCheckpointPayloadDisposition disposition,
        string failureCode,
        string failureReason,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Addresses the checkpoint by job id rather than by checkpoint id, and requires a reason text.
    /// </summary>
    Task<bool> DeleteCurrentAsync(
        Guid jobId,
        string reason,
        DateTime nowUtc,
        CancellationToken cancellationToken = default);
}
