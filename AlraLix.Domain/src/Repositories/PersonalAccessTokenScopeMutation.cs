using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>Immutable atomic token organization visibility mutation.</summary>
public sealed record PersonalAccessTokenScopeMutation(Guid PersonalAccessTokenId,
    IReadOnlyCollection<PersonalAccessTokenOrganizationScope> OrganizationScopes,
    IReadOnlyCollection<PersonalAccessTokenPermissionScope> PermissionScopes,
    Guid ActorUserId, PermissionActorCredentialKind ActorCredentialKind,
    Guid? ActorCredentialId, Guid CorrelationId, DateTime OccurredAtUtc);
