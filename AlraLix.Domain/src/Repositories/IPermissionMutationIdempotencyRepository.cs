/*
 * Declares storage of idempotency records for permission mutations. A record is looked up by
 * organization, acting user, credential kind, optional credential id, action name and idempotency
 * key, so the same key under another actor, credential or action is a separate lookup.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionMutationIdempotencyRepository
{
    Task<PermissionMutationIdempotencyRecord?> GetAsync(
        Guid organizationId,
        Guid actorUserId,
        PermissionActorCredentialKind actorCredentialKind,
        Guid? actorCredentialId,
        string action,
        string idempotencyKey,
        CancellationToken cancellationToken = default);

    Task AddAsync(PermissionMutationIdempotencyRecord record, CancellationToken cancellationToken = default);

    Task UpdateAsync(PermissionMutationIdempotencyRecord record, CancellationToken cancellationToken = default);
}
