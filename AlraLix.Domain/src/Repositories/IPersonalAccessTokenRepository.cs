using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPersonalAccessTokenRepository
{
    Task<PersonalAccessToken?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Tokens are looked up by their hash only, so the raw token never has to be stored.
    /// </summary>
    Task<PersonalAccessToken?> GetByHashAsync(string tokenHash, CancellationToken cancellationToken = default);

    /// <summary>
    /// Offset and limit are optional, and leaving them null lists every token of the user.
    /// </summary>
    Task<IReadOnlyList<PersonalAccessToken>> ListByUserAsync(
        Guid userId,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task AddAsync(PersonalAccessToken token, CancellationToken cancellationToken = default);

    Task UpdateAsync(PersonalAccessToken token, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes tokens that are revoked or past their expiration whose own
    /// timestamp (revoked or expired) is at or before <paramref name="cutoff"/>.
    /// Returns the number of tokens removed.
    /// </summary>
    Task<int> DeleteExpiredAndRevokedBeforeAsync(DateTime cutoff, CancellationToken cancellationToken = default);
}
