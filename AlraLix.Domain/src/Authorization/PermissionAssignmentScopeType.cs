/*
 * Scopes a permission assignment can attach to: Organization, Cluster, or Location.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAssignmentScopeType
{
    Organization,
    Cluster,
    Location,
}
