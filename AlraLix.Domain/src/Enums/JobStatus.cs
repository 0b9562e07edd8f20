/*
 * Job lifecycle states with explicit values; default(JobStatus) is Queued (0).
 */
namespace AlraLix.Domain.Enums;

public enum JobStatus
{
    Queued = 0,
    Reserved = 1,
    Running = 2,
    Succeeded = 3,
    Failed = 4,
    Cancelled = 5,
    Expired = 6,
}
