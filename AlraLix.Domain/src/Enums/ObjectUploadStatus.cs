/*
 * Whole-upload states; unlike the per-file enum, value 2 here is Finalizing.
 */
namespace AlraLix.Domain.Enums;

public enum ObjectUploadStatus
{
    Pending = 0,
    Uploading = 1,
    Finalizing = 2,
    Completed = 3,
    Failed = 4,
    Canceled = 5,
    Expired = 6,
}
