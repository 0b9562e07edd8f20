/*
 * Annotation priorities; Low is zero, so the default is Low, not Normal.
 */
namespace AlraLix.Domain.Enums;

public enum SpatialAnnotationPriority
{
    Low = 0,
    Normal = 1,
    High = 2,
}
