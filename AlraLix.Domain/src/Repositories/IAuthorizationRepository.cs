/*
 * Declares immutable records for querying permission audit entries and for reporting counts of
 * organizations by permission mode.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Every criterion is optional and defaults to null, so a caller can name only the fields it needs,
/// for example new PermissionAuditQueryFilter(Result: someResult).
/// </summary>
public sealed record PermissionAuditQueryFilter(
    DateTime? FromUtc = null,
    DateTime? ToUtc = null,
    PermissionAuditActorSource? ActorSource = null,
    Guid? ActorUserId = null,
    PermissionActorCredentialKind? ActorCredentialKind = null,
    Guid? ActorCredentialId = null,
    Guid? PersonalAccessTokenId = null,
    string? TargetType = null,
    Guid? TargetId = null,
    string? CapabilityKey = null,
    Guid? EntitlementDefinitionId = null,
    string? EntitlementDefinitionKey = null,
    Guid? EntitlementVersionId = null,
    string? PolicyDescriptorKey = null,
    PermissionAssignmentScopeType? ScopeType = null,
    Guid? ScopeId = null,
    string? DocumentPath = null,
    Guid? ProvenanceId = null,
    string? Action = null,
    PermissionAuditResult? Result = null,
    Guid? CorrelationId = null,
    long? PermissionVersion = null,
    long? PolicyVersion = null);

/// <summary>
/// The mode is held as a plain int paired with its count.
/// </summary>
public sealed record OrganizationPermissionModeCount(int ModeValue, long Count);

/// <summary>
/// The two totals sit alongside the per-mode list, and the record does not check that ModeCounts
/// adds up to either of them.
/// </summary>
public sealed record OrganizationPermissionModeInventory(
    long TotalOrganizationCount,
    long ExplicitStateCount,
    IReadOnlyList<OrganizationPermissionModeCount> ModeCounts);
