/*
 * Two immutable records describe a permission assignment's scope and the conditions a gate rule
 * checks.
 */
namespace AlraLix.Domain.Authorization;

public sealed record PermissionAssignmentScope(
    PermissionAssignmentScopeType ScopeType,
    bool AllowsDocumentPath = false);

/// <summary>
/// When omitted, MinimumValue defaults to null and SamePrincipal to true.
/// </summary>
public sealed record PermissionGateRule(
    PermissionGateRequirement Requirement,
    PermissionGateApplicability Applicability,
    PermissionAssignmentValue? MinimumValue = null,
    bool SamePrincipal = true);
