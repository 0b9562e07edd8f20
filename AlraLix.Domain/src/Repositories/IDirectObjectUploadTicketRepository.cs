/*
 * Declares persistence for direct object upload tickets. Tickets can be found by id, by id
 * together with a completion token hash, or by bucket and object key. Batch listings of expired
 * and cleanup-pending tickets are bounded by a caller-supplied time and limit. Per-owner sums
 * report reserved document and bundle bytes. Ticket state changes go through Try methods that
 * return a bool saying whether the change was applied.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IDirectObjectUploadTicketRepository
{
    Task<DirectObjectUploadTicket?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a hash of the completion token rather than the token itself, so a match needs both the
    /// id and the hash.
    /// </summary>
    Task<DirectObjectUploadTicket?> GetByIdAndCompletionTokenHashAsync(
        Guid id,
        string completionTokenHash,
        CancellationToken cancellationToken = default);
    Task<DirectObjectUploadTicket?> GetByStorageKeyAsync(string bucket, string objectKey, CancellationToken cancellationToken = default);
    /// <summary>
    /// The current time is passed in by the caller rather than read here, and limit caps how many
    /// tickets one call returns.
    /// </summary>
    Task<IReadOnlyList<DirectObjectUploadTicket>> ListExpiredAsync(
        DateTime utcNow,
        int limit,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<DirectObjectUploadTicket>> ListCleanupPendingAsync(
        DateTime utcNow,
        int limit,
        CancellationToken cancellationToken = default);

    Task<long> SumActiveReservedDocumentBytesAsync(OwnerType ownerType, Guid ownerId, CancellationToken cancellationToken = default);
    /// <summary>
    /// This overload adds a nullable excludedTicketId, so a caller can leave one ticket out of the
    /// reserved-bytes sum or pass null to leave none out.
    /// </summary>
    Task<long> SumActiveReservedDocumentBytesAsync(OwnerType ownerType, Guid ownerId, Guid? excludedTicketId, CancellationToken cancellationToken = default);
    Task<long> SumActiveReservedBundleBytesAsync(OwnerType ownerType, Guid ownerId, CancellationToken cancellationToken = default);
    Task<long> SumActiveReservedBundleBytesAsync(OwnerType ownerType, Guid ownerId, Guid? excludedTicketId, CancellationToken cancellationToken = default);
    Task AddAsync(DirectObjectUploadTicket ticket, CancellationToken cancellationToken = default);
    Task UpdateAsync(DirectObjectUploadTicket ticket, CancellationToken cancellationToken = default);
    /// <summary>
    /// Begin, complete and fail each carry a finalizationExpiresAtUtc value. Completion and failure
    /// can therefore be matched against the finalization window set when finalization began.
    /// </summary>
    Task<bool> TryBeginFinalizationAsync(
        Guid ticketId,
        DateTime utcNow,
        DateTime finalizationExpiresAtUtc,
        CancellationToken cancellationToken = default);
    Task<bool> TryCompleteFinalizationAsync(
        Guid ticketId,
        DateTime finalizationExpiresAtUtc,
        DateTime completedAtUtc,
        CancellationToken cancellationToken = default);
    Task<bool> TryFailFinalizationAsync(
        Guid ticketId,
        DateTime finalizationExpiresAtUtc,
        DateTime failedAtUtc,
        string error,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Expire and cancel report through their bool whether the ticket was changed, so a false
    /// result must be handled by the caller.
    /// </summary>
    Task<bool> TryExpireAsync(
        Guid ticketId,
        DateTime utcNow,
        CancellationToken cancellationToken = default);
    Task<bool> TryCancelAsync(
        Guid ticketId,
        DateTime utcNow,
        string statusMessage,
        CancellationToken cancellationToken = default);
}
