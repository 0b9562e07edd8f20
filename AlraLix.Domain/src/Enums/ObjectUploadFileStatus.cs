/*
 * Per-file upload states, explicitly numbered from Pending (0) through Expired (6).
 */
namespace AlraLix.Domain.Enums;

public enum ObjectUploadFileStatus
{
    Pending = 0,
    Uploading = 1,
    Uploaded = 2,
    Completed = 3,
    Failed = 4,
    Canceled = 5,
    Expired = 6,
}
