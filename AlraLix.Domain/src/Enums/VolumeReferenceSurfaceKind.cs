/*
 * Reference surface kinds; BestFitBoundaryPlane (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum VolumeReferenceSurfaceKind
{
    BestFitBoundaryPlane = 0,
    HorizontalPlane = 1,
    BoundaryTriangulatedSurface = 2,
}
