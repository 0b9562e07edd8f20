/*
 * States which cluster operations the caller may perform, plus their share role if one applies.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialClusterPermissionsDto
{
    public Guid ClusterId { get; set; }
    public bool CanRead { get; set; }
    public bool CanUpload { get; set; }
    public bool CanManageCluster { get; set; }
    public bool CanManageShares { get; set; }
    public ClusterShareRoleDto? ShareRole { get; set; }
}
