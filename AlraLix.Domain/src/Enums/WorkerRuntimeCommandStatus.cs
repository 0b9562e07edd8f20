/*
 * Runtime command states, from Pending (0) through Expired (4).
 */
namespace AlraLix.Domain.Enums;

public enum WorkerRuntimeCommandStatus
{
    Pending = 0,
    Delivered = 1,
    Completed = 2,
    Failed = 3,
    Expired = 4,
}
