/*
 * Declares storage and scheduling operations for jobs. Reads cover id, request idempotency,
 * recent, active and queued jobs, keyset paging and filtered listings by location or accessible
 * owners. Workers obtain jobs through TryReserveNextAsync or TryAssignQueuedAsync with a lease
 * duration, renew the lease with RenewLeaseAsync and report state through SetStatusAsync. Retry,
 * deletion of queued jobs and recording of runtime log archives complete the set.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IJobRepository
{
    Task<Job?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// An idempotency key is looked up per organization and requesting user, so the same key under
    /// another user or organization is a different lookup.
    /// </summary>
    Task<Job?> GetByRequestIdempotencyAsync(
        Guid organizationId,
        Guid requesterUserId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Job>> ListRecentAsync(int limit, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Job>> ListActiveAsync(int limit, CancellationToken cancellationToken = default);
    /// <summary>
    /// Keyset paging: the created time and id of the last job seen mark where the next page starts,
    /// unlike offset paging.
    /// </summary>
    Task<IReadOnlyList<Job>> ListRecentBeforeAsync(
        DateTime beforeCreatedAt,
        Guid beforeId,
        int limit,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Job>> ListMissingRuntimeLogArchivesAsync(
        int limit,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Job>> ListByLocationAsync(
        Guid locationId,
        JobStatus? status,
        string? pipeline,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The owner, location, bundle, status and pipeline filters are nullable and default to null,
    /// which makes each one optional.
    /// </summary>
    Task<IReadOnlyList<Job>> ListForAccessibleOwnersAsync(
        Guid userId,
        IReadOnlyCollection<Guid> organizationIds,
        OwnerType? ownerType = null,
        Guid? ownerId = null,
        Guid? locationId = null,
        Guid? inputBundleId = null,
        Guid? outputBundleId = null,
        JobStatus? status = null,
        string? pipeline = null,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Job>> ListQueuedAsync(int limit, CancellationToken cancellationToken = default);
    Task AddAsync(Job job, CancellationToken cancellationToken = default);
    Task UpdateAsync(Job job, CancellationToken cancellationToken = default);
    /// <summary>
    /// Reserves the next job for a worker by pipeline and capability class, with a lease of
    /// leaseDuration from nowUtc; a null result means no job was reserved.
    /// </summary>
    Task<Job?> TryReserveNextAsync(
        Guid workerId,
        string pipeline,
        string capabilityClass,
        DateTime nowUtc,
        TimeSpan leaseDuration,
        string? workerCapabilities = null,
        CancellationToken cancellationToken = default);

    Task<Job?> TryAssignQueuedAsync(
        Guid jobId,
        Guid workerId,
        IReadOnlyList<WorkerGpuResource> allocatedGpus,
        long reservedRamBytes,
        long reservedScratchBytes,
        bool exclusiveGpu,
        DateTime nowUtc,
        TimeSpan leaseDuration,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Same as the overload above plus a nullable storage reservation binding recorded with the
    /// assignment.
    /// </summary>
    Task<Job?> TryAssignQueuedAsync(
        Guid jobId,
        Guid workerId,
        IReadOnlyList<WorkerGpuResource> allocatedGpus,
        long reservedRamBytes,
        long reservedScratchBytes,
        bool exclusiveGpu,
        DateTime nowUtc,
        TimeSpan leaseDuration,
        WorkerStorageReservationBinding? storageBinding,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the reset job, or null, given a resource shape for the retry and an optional reason.
    /// </summary>
    Task<Job?> ResetForRetryAsync(
        Guid jobId,
        JobRetryResourceShape resourceShape,
        DateTime nowUtc,
        string? reason,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The bool reports whether a queued job was deleted, so false must be handled by the caller.
    /// </summary>
    Task<bool> DeleteQueuedAsync(Guid jobId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the lease id as well as the job id, so renewal is tied to one lease and reservedUntil
    /// becomes its new end.
    /// </summary>
    Task RenewLeaseAsync(
        Guid jobId,
        Guid leaseId,
        DateTime reservedUntil,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Status, worker, lease, start and completion times and failure reason are set together.
    /// Nullable values let a caller pass null where a field has no value for that status.
    /// </summary>
    Task SetStatusAsync(
        Guid jobId,
        JobStatus status,
        Guid? workerId,
        Guid? leaseId,
        DateTime? startedAt,
        DateTime? completedAt,
        string? failureReason,
        CancellationToken cancellationToken = default);

    Task SetRuntimeLogArchiveAsync(
        Guid jobId,
        string bucket,
        string objectKey,
        long sizeBytes,
        DateTime archivedAtUtc,
        string summary,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Same as the overload above plus a nullable attempt id, so the archive can be tied to a
    /// specific execution attempt.
    /// </summary>
    Task SetRuntimeLogArchiveAsync(
        Guid jobId,
        Guid? attemptId,
        string bucket,
        string objectKey,
        long sizeBytes,
        DateTime archivedAtUtc,
        string summary,
        CancellationToken cancellationToken = default);
}
