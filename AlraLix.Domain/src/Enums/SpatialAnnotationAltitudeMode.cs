/*
 * Annotation altitude modes: ClampToSurface (0), the default, or Absolute (1).
 */
namespace AlraLix.Domain.Enums;

public enum SpatialAnnotationAltitudeMode
{
    ClampToSurface = 0,
    Absolute = 1,
}
