using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Repository for recording projection convergence receipts.
///
/// Lifecycle: A consumer calls <see cref="RecordAsync"/> within its per-generation
/// processing transaction to record that it has converged the projection state
/// of a surface.
/// </summary>
public interface IPermissionProjectionConvergenceRepository
{
    /// <summary>
    /// Returns true when a convergence receipt exists for the exact event,
    /// delivery generation, and surface. Also returns true when a successful
    /// terminal rebuild receipt exists for the generation and the surface has
    /// a terminal repair, because that rebuild fences every concerned
    /// organization in the generation and therefore supersedes concern-local
    /// receipts from interleaved invalidations.
    /// </summary>
    Task<bool> HasReceiptAsync(
        Guid outboxEventId,
        int deliveryGeneration,
        PermissionProjectionSurface surface,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Records durable convergence for an outbox publish event to a specific surface.
    ///
    /// Idempotent: a matching receipt is kept without changing state. A
    /// different payload/timestamp for the same event-surface or payload-digest
    /// identity causes <see cref="PermissionPersistenceConcurrencyException"/>.
    /// Returns true when the request created or matched an identical stored
    /// receipt; false when a stored covering or superseding receipt is kept.
    /// </summary>
    /// <param name="convergence">The convergence record including outbox event ID, delivery generation, surface, database-generated timestamp, and completion summary.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task<bool> RecordAsync(
        PermissionProjectionConvergenceWrite convergence,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Durably records a bounded repair rebuild for an organization whose pre-convergence
    /// invalidation coverage is unknown after a search coverage gap/fault. The receipt is
    /// persisted before search-visible drained metadata is advanced beyond
    /// <paramref name="invalidatedBeforeUtc"/>.
    ///
    /// Only an organization's latest-generation terminal removal is eligible.
    /// If that terminal outbox is still publishing, is unsuccessfully removed,
    /// or has a newer organization-local fencing invalidation at selection
    /// time, this method deliberately records nothing. Recovery retries while
    /// the terminal is publishing; otherwise the newer local invalidation
    /// remains outstanding instead of receiving an unscoped old-generation
    /// receipt. The terminal gate and receipt write share a serializable
    /// snapshot.
    ///
    /// The repair is not terminal-coupled: if convergence was interrupted or
    /// the terminal removal later fails, a newer terminal invalidation remains
    /// outstanding and recovery repairs the newer generation.
    /// </summary>
    Task<IReadOnlyList<PermissionProjectionConvergenceWrite>> RecordRepairedSearchAsync(
        Guid organizationId,
        DateTime invalidatedBeforeUtc,
        DateTime convergedAtUtc,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Organizations with no newer search invalidation and no covering terminal search receipt.
    /// </summary>
    Task<IReadOnlyList<PermissionProjectionRecoveryCandidate>> ListOutstandingTerminalConvergenceAsync(
        int limit,
        CancellationToken cancellationToken = default);
}
