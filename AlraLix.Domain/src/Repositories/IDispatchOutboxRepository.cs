/*
 * Declares an outbox of dispatch entries. Callers add entries, list those pending as of a given
 * time up to a limit, and mark each one published or failed by id.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IDispatchOutboxRepository
{
    Task<DispatchOutboxEntry?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<DispatchOutboxEntry>> ListPendingAsync(
        DateTime nowUtc,
        int limit,
        CancellationToken cancellationToken = default);

    Task AddAsync(DispatchOutboxEntry entry, CancellationToken cancellationToken = default);
    Task MarkPublishedAsync(
        Guid id,
        DateTime publishedAtUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// availableAtUtc is separate from updatedAtUtc, so a failed entry can be given a later time
    /// before it counts as pending again.
    /// </summary>
    Task MarkFailedAsync(
        Guid id,
        DateTime availableAtUtc,
        DateTime updatedAtUtc,
        string error,
        CancellationToken cancellationToken = default);
}
