/*
 * Annotation geometry types: Point (0), Line (1) and Polygon (2).
 */
namespace AlraLix.Domain.Enums;

public enum SpatialAnnotationGeometryType
{
    Point = 0,
    Line = 1,
    Polygon = 2,
}
