/*
 * Spatial annotation categories; Info (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum SpatialAnnotationCategory
{
    Info = 0,
    Defect = 1,
    Task = 2,
    Hazard = 3,
    MeasurementNote = 4,
}
