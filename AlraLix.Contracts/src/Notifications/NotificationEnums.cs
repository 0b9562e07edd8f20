/*
 * Notification severity levels and the audience kinds a notification can target, numbered from
 * zero.
 */
namespace AlraLix.Contracts.Notifications;

public enum NotificationSeverityDto
{
    Info = 0,
    Success = 1,
    Warning = 2,
    Urgent = 3
}

public enum NotificationTargetTypeDto
{
    User = 0,
    Users = 1,
    Organization = 2,
    Global = 3
}
