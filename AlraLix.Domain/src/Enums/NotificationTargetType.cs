/*
 * Audiences a notification can target, from User (0) through Global (3).
 */
namespace AlraLix.Domain.Enums;

public enum NotificationTargetType
{
    User = 0,
    Users = 1,
    Organization = 2,
    Global = 3,
}
