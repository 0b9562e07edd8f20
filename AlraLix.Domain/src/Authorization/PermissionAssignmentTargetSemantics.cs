/*
 * Fixes the scopes a permission can be assigned at as organization, cluster and location. A
 * document path only narrows one of these scopes, and concrete resource IDs are never targets.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public static class PermissionAssignmentTargetSemantics
{
    public static IReadOnlyList<PermissionAssignmentScopeType> ScopeTypes { get; } =
        new ReadOnlyCollection<PermissionAssignmentScopeType>([
            PermissionAssignmentScopeType.Organization,
            PermissionAssignmentScopeType.Cluster,
            PermissionAssignmentScopeType.Location
        ]);

    public const bool DocumentPathIsOptionalScopeQualifier = true;
    public const bool DocumentPathIsIndependentAssignmentTarget = false;
    public const bool ConcreteResourceIdsAreAssignmentTargets = false;
}
