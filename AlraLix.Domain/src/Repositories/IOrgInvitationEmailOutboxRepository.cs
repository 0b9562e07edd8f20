/*
 * Defines a leased outbox for invitation emails. Due deliveries are claimed in batches for a lease
 * duration, and each claimed entry is later marked sent or failed using both its outbox id and its
 * lease id.
 */
namespace AlraLix.Domain.Repositories;

public interface IOrgInvitationEmailOutboxRepository
{
    Task<IReadOnlyList<ClaimedOrgInvitationEmailDelivery>> ClaimDueAsync(
        int limit,
        DateTime nowUtc,
        TimeSpan leaseDuration,
        CancellationToken cancellationToken = default);

    Task MarkSentAsync(
        Guid outboxId,
        Guid leaseId,
        DateTime sentAtUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// A failure carries the next available time, a failure code, detail text and a deadLetter
    /// flag, so a single method covers both outcomes the flag selects.
    /// </summary>
    Task MarkFailedAsync(
        Guid outboxId,
        Guid leaseId,
        DateTime failedAtUtc,
        DateTime nextAvailableAtUtc,
        string failureCode,
        string failureDetail,
        bool deadLetter,
        CancellationToken cancellationToken = default);
}
