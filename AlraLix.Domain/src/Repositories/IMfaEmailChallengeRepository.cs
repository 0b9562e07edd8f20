/*
 * Stores email MFA challenges, with fetch by id, add and update, and a per-user read of the last
 * consumed time, which is returned as a nullable DateTime.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IMfaEmailChallengeRepository
{
    Task<MfaEmailChallenge?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<DateTime?> GetLastConsumedAtAsync(Guid userId, CancellationToken cancellationToken = default);
    Task AddAsync(MfaEmailChallenge challenge, CancellationToken cancellationToken = default);
    Task UpdateAsync(MfaEmailChallenge challenge, CancellationToken cancellationToken = default);
}
