using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Lifecycle mutation request used atomically with the stored revocation/expiry versions.
/// </summary>
public sealed record SharedResourceAccessLifecycleMutation(
    SharedResourceAccessLifecycleKind Kind,
    SharedResourceAccess Access,
    IReadOnlyCollection<SharedResourceAccessOriginContribution> Contributions,
    Guid ActorUserId,
    PermissionActorCredentialKind ActorCredentialKind,
    Guid? ActorCredentialId,
    Guid CorrelationId,
    DateTime OccurredAtUtc,
    long? ExpectedAccessConcurrencyVersion,
    long? ExpectedAuthorizationStateConcurrencyVersion = null,
    bool AllowMembershipCreation = true,
    bool ReplaceContributions = false,
    long? MaximumOrganizationMembers = null);

/// <summary>
/// Lifecycle mutation outcome.
/// </summary>
public sealed record SharedResourceAccessLifecycleResult(
    SharedResourceAccess Access,
    IReadOnlyList<PermissionAssignment> RecomputedAssignments,
    bool MembershipCreated,
    bool MembershipRemoved,
    long PermissionVersion);
