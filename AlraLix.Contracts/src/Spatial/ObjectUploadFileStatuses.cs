/*
 * Lowercase status strings for a single file within an object upload; as constants they are
 * compared by exact text.
 */
namespace AlraLix.Contracts.Spatial;

public static class ObjectUploadFileStatuses
{
    public const string Pending = "pending";
    public const string Uploading = "uploading";
    public const string Uploaded = "uploaded";
    public const string Completed = "completed";
    public const string Failed = "failed";
    public const string Canceled = "canceled";
    public const string Expired = "expired";
}
