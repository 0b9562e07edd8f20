/*
 * Notification severities, numbered from Info (0) through Urgent (3).
 */
namespace AlraLix.Domain.Enums;

public enum NotificationSeverity
{
    Info = 0,
    Success = 1,
    Warning = 2,
    Urgent = 3,
}
