/*
 * Roles a cluster share grants; Viewer is zero and so the default.
 */
namespace AlraLix.Contracts.Spatial;

public enum ClusterShareRoleDto
{
    Viewer = 0,
    Contributor = 1
}
