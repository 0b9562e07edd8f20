/*
 * Annotation statuses: Open (0), InProgress (1) and Resolved (2).
 */
namespace AlraLix.Domain.Enums;

public enum SpatialAnnotationStatus
{
    Open = 0,
    InProgress = 1,
    Resolved = 2,
}
