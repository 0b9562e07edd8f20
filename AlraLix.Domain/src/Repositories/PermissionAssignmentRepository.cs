/*
 * Declares immutable records passed to and from permission assignment storage: a query filter, a
 * request to change one origin of an assignment, the result of that change, and a shared-resource
 * origin contribution. They only carry data and reuse key, value and origin types from the
 * authorization and entity namespaces.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Each criterion defaults to null, so callers can set any subset of them by name.
/// </summary>
public sealed record PermissionAssignmentQueryFilter(
    PermissionPrincipalType? PrincipalType = null,
    Guid? PrincipalId = null,
    string? CapabilityKey = null,
    PermissionAssignmentScopeType? ScopeType = null,
    Guid? ScopeId = null,
    string? DocumentPath = null);

public sealed record AssignmentOriginMutation(
    AssignmentOriginMutationKind Kind,
    PermissionAssignmentKey AssignmentKey,
    PermissionAssignmentOriginType OriginType,
    Guid? OriginId,
    string SourceKey,
    PermissionAssignmentValue? ContributionValue,
    Guid ActorUserId,
    Guid CorrelationId,
    long? ExpectedAssignmentConcurrencyVersion);

public sealed record AssignmentOriginMutationResult(
    PermissionAssignment CanonicalAssignment,
    PermissionAssignmentOrigin Origin,
    bool AssignmentCreated,
    bool AssignmentRemoved,
    long PermissionVersion);

public sealed record SharedResourceAccessOriginContribution(
    PermissionAssignmentKey AssignmentKey,
    string SourceKey,
    PermissionAssignmentValue Value);
