/*
 * Holds a user's MFA methods, fetched by the pair of user id and MfaMethodType or listed per user,
 * with add, update and remove.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IUserMfaMethodRepository
{
    /// <summary>
    /// The result is nullable, so callers must handle a user who lacks the requested method type.
    /// </summary>
    Task<UserMfaMethod?> GetByUserAndMethodAsync(Guid userId, MfaMethodType method, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<UserMfaMethod>> ListByUserAsync(Guid userId, CancellationToken cancellationToken = default);
    Task AddAsync(UserMfaMethod method, CancellationToken cancellationToken = default);
    Task UpdateAsync(UserMfaMethod method, CancellationToken cancellationToken = default);
    Task RemoveAsync(UserMfaMethod method, CancellationToken cancellationToken = default);
}
