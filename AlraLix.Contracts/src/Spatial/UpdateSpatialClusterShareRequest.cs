/*
 * Carries the new role for an existing cluster share.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateSpatialClusterShareRequest
{
    public ClusterShareRoleDto Role { get; set; }
}
