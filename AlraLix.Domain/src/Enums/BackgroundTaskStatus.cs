/*
 * Background task states with explicit numbers; besides success and failure, a run can end on
 * authorization or capacity changes.
 */
namespace AlraLix.Domain.Enums;

public enum BackgroundTaskStatus
{
    Queued = 0,
    Running = 1,
    Succeeded = 2,
    Failed = 3,
    AuthorizationChanged = 4,
    CapacityChanged = 5
}
