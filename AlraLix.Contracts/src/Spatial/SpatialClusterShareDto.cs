/*
 * One share of a cluster, giving a target of some owner type the listed role.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialClusterShareDto
{
    public Guid Id { get; set; }
    public Guid ClusterId { get; set; }
    public OwnerTypeDto TargetType { get; set; }
    public Guid TargetId { get; set; }
    public ClusterShareRoleDto Role { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
