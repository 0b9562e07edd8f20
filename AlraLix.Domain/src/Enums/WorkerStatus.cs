/*
 * Worker states: Idle (0), Busy (1) and Offline (2).
 */
namespace AlraLix.Domain.Enums;

public enum WorkerStatus
{
    Idle = 0,
    Busy = 1,
    Offline = 2,
}
