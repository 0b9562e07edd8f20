/*
 * Lowercase status strings for an upload session as a whole and for its cleanup step.
 */
namespace AlraLix.Contracts.Spatial;

public static class ObjectUploadStatuses
{
    public const string Pending = "pending";
    public const string Uploading = "uploading";
    /// <summary>
    /// Finalizing exists only at session level; the per-file status set has Uploaded in its place.
    /// </summary>
    public const string Finalizing = "finalizing";
    public const string Completed = "completed";
    public const string Failed = "failed";
    public const string Canceled = "canceled";
    public const string Expired = "expired";
}

public static class ObjectUploadCleanupStatuses
{
    /// <summary>
    /// Cleanup has its own None state, separate from the Pending that session and file statuses
    /// share.
    /// </summary>
    public const string None = "none";
    public const string Pending = "pending";
    public const string Succeeded = "succeeded";
    public const string Failed = "failed";
}
