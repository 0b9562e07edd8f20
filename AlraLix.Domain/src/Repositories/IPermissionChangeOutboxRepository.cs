/*
 * Declares the permission change outbox store. Entries are added, fetched, claimed in batches,
 * listed by filter, updated and replayed, and consumers record receipts against an entry and a
 * delivery generation.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionChangeOutboxRepository
{
    Task AddAsync(PermissionChangeOutbox entry, CancellationToken cancellationToken = default);

    Task<PermissionChangeOutbox?> GetAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Claims at most limit entries. The caller supplies the availability cutoff time instead of
    /// the repository reading a clock.
    /// </summary>
    Task<IReadOnlyList<PermissionChangeOutbox>> ClaimPendingAsync(
        int limit,
        DateTime availableBeforeUtc,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionChangeOutbox>> ListAsync(
        PermissionChangeOutboxQueryFilter filter,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Receipt keys are scoped to one entry and one delivery generation. RecordConsumerReceiptAsync
    /// reports with a bool whether the receipt it was given was recorded.
    /// </summary>
    Task<IReadOnlyList<string>> ListConsumerReceiptKeysAsync(
        Guid outboxEntryId,
        int deliveryGeneration,
        CancellationToken cancellationToken = default);

    Task<bool> RecordConsumerReceiptAsync(
        PermissionChangeOutboxConsumerReceipt receipt,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Replay takes the entry id, the concurrency version the caller expects, a consumer key and
    /// the replay time, and returns the resulting entry.
    /// </summary>
    Task<PermissionChangeOutbox> ReplayAsync(
        Guid id,
        long expectedConcurrencyVersion,
        string consumerKey,
        DateTime replayedAtUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The caller gives the staleness cutoff, the repair time and a cap on rows, and the call
    /// returns a count.
    /// </summary>
    Task<int> RepairStalePublishingAsync(
        DateTime staleBeforeUtc,
        DateTime repairedAtUtc,
        int limit,
        CancellationToken cancellationToken = default);

    Task UpdateAsync(PermissionChangeOutbox entry, CancellationToken cancellationToken = default);
}
