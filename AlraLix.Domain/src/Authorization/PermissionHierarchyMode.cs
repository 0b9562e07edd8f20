/*
 * How far down the Organization, Cluster, Location hierarchy permissions resolve.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionHierarchyMode
{
    OrganizationOnly,
    OrganizationThenCluster,
    OrganizationThenClusterThenLocation,
}
