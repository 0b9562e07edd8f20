/*
 * Volume calculation states; Invalid (3) is distinct from Failed (4).
 */
namespace AlraLix.Domain.Enums;

public enum VolumeCalculationStatus
{
    Queued = 0,
    Running = 1,
    Succeeded = 2,
    Invalid = 3,
    Failed = 4,
    Cancelled = 5,
}
