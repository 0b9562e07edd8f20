/*
 * Resource types a spatial share link points to; Bundle (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum SpatialShareLinkResourceType
{
    Bundle = 0,
    Document = 1,
    Folder = 2,
}
