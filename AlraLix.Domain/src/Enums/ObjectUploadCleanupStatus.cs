/*
 * Cleanup states for an object upload; None (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum ObjectUploadCleanupStatus
{
    None = 0,
    Pending = 1,
    Succeeded = 2,
    Failed = 3,
}
