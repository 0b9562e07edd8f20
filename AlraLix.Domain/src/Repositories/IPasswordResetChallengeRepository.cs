/*
 * Declares storage for password reset challenges. Challenges are added and fetched by id,
 * completed, invalidated per user, and purged once finished before a cutoff.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPasswordResetChallengeRepository
{
    Task<PasswordResetChallenge?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    Task AddAsync(PasswordResetChallenge challenge, CancellationToken cancellationToken = default);

    /// <summary>
    /// Completion receives everything it compares from the caller: the expected normalized email
    /// and its hash, the submitted code hash, the new password hash, the current time and the
    /// attempt cap. It reports the outcome only as a bool.
    /// </summary>
    Task<bool> TryCompleteAsync(
        Guid challengeId,
        Guid userId,
        string expectedNormalizedEmail,
        string expectedEmailHash,
        string submittedCodeHash,
        string newPasswordHash,
        DateTime now,
        int maxAttempts,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a count of affected challenges, and the invalidation time comes from the caller.
    /// </summary>
    Task<int> InvalidateActiveByUserAsync(
        Guid userId,
        DateTime invalidatedAt,
        CancellationToken cancellationToken = default);

    Task<int> DeleteFinishedBeforeAsync(
        DateTime cutoff,
        CancellationToken cancellationToken = default);
}
