/*
 * Partial update for a cluster's name, description and color; each may be null.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateSpatialClusterRequest
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? Color { get; set; }
}
