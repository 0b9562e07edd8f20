/*
 * Persists trusted device tokens, which are looked up by id or by a hash string, never by a raw
 * token value. Tokens can be listed per user with optional paging, and a bulk purge takes a cutoff
 * time.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ITrustedDeviceTokenRepository
{
    Task<TrustedDeviceToken?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Callers must hash the presented token first; the lookup key is the stored hash string.
    /// </summary>
    Task<TrustedDeviceToken?> GetByHashAsync(string tokenHash, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<TrustedDeviceToken>> ListByUserAsync(
        Guid userId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task AddAsync(TrustedDeviceToken token, CancellationToken cancellationToken = default);
    Task UpdateAsync(TrustedDeviceToken token, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns an int count of deleted rows, tied to one DateTime cutoff.
    /// </summary>
    Task<int> DeleteExpiredAndRevokedBeforeAsync(DateTime cutoff, CancellationToken cancellationToken = default);
}
