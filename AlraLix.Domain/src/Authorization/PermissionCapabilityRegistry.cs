/*
 * Immutable positional records that hold a read-only view of one permission capability's rules:
 * its valid values, scopes and evaluation contexts, its gate, action and dependency rules, its
 * ceiling, and its flags.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Authorization;

public sealed record PermissionAssignmentScopeSnapshot(
    PermissionAssignmentScopeType ScopeType,
    bool AllowsDocumentPath);

/// <summary>
/// Generated record equality compares the list members by reference, so two snapshots with equal
/// contents held in separate lists are not equal.
/// </summary>
public sealed record PermissionCapabilitySemanticsSnapshot(
    string Key,
    PermissionAssignmentValueFamily AssignmentValueFamily,
    IReadOnlyList<PermissionAssignmentValue> ValidAssignmentValues,
    IReadOnlyList<PermissionAssignmentScopeSnapshot> ValidAssignmentScopes,
    IReadOnlyList<PermissionEvaluationContextType> ValidEvaluationContexts,
    PermissionHierarchyMode HierarchyMode,
    IReadOnlyList<PermissionGateRule> GateRules,
    IReadOnlyList<PermissionActionRule> ActionRules,
    IReadOnlyList<PermissionCapabilityDependencyRule> CapabilityDependencies,
    bool IsDelegable,
    bool IsAdministrative,
    bool EntitlementControllable,
    PermissionCeilingType CeilingType,
    IReadOnlyList<PermissionCeilingValue> ValidCeilingValues,
    bool IsExactTargetCleanup,
    bool GrantsDiscovery);
