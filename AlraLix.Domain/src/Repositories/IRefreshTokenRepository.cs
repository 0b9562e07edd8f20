using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Refresh tokens are looked up by hash, so the stored row never needs the presented token value
/// itself.
/// </summary>
public interface IRefreshTokenRepository
{
    /// <summary>
    /// Returns the token with the given id, or null.
    /// </summary>
    Task<RefreshToken> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the token matching the given hash, or null if none is found. This is the
    /// lookup the login/refresh flows use to validate a presented refresh token.
    /// </summary>
    Task<RefreshToken> GetByHashAsync(string tokenHash, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a user's refresh tokens -- the owner's "sessions" view.
    /// </summary>
    Task<IReadOnlyList<RefreshToken>> ListByUserAsync(Guid userId, int? offset = null, int? limit = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// The entity should carry only the token hash, since GetByHashAsync is the lookup path for
    /// validation.
    /// </summary>
    Task AddAsync(RefreshToken token, CancellationToken cancellationToken = default);

    /// <summary>
    /// For single-use consumption prefer TryMarkUsedAsync, because a plain update cannot detect a
    /// concurrent claim.
    /// </summary>
    Task UpdateAsync(RefreshToken token, CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically claims a used_at-based single-use token: flips UsedAt from null to the given
    /// value only if it is still null. Returns true if this caller won the claim, false if
    /// another concurrent request already did.
    /// </summary>
    Task<bool> TryMarkUsedAsync(Guid tokenId, DateTime usedAt, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes tokens that expired or were revoked before <paramref name="cutoff"/> and are no
    /// longer needed. Returns the number removed.
    /// </summary>
    Task<int> DeleteExpiredAndRevokedBeforeAsync(DateTime cutoff, CancellationToken cancellationToken = default);
}
