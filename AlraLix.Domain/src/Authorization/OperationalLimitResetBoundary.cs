/*
 * Whether an operational limit resets: never, or at each UTC calendar month boundary.
 */
namespace AlraLix.Domain.Authorization;

public enum OperationalLimitResetBoundary
{
    None,
    UtcCalendarMonth,
}
