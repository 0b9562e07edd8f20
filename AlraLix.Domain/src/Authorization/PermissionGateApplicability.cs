/*
 * Which contexts a permission gate applies to, by hierarchy level.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionGateApplicability
{
    AllContexts,
    OrganizationContext,
    ClusterContextAndDescendants,
    LocationContextAndDescendants,
}
