/*
 * Resource kinds a spatial share link can point to, numbered from zero.
 */
namespace AlraLix.Contracts.Spatial;

public enum SpatialShareLinkResourceTypeDto
{
    Bundle = 0,
    Document = 1,
    Folder = 2
}
