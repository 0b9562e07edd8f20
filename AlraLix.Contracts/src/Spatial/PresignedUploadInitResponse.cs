/*
 * Describes how to start an upload: the target bucket and object key, a single upload URL or a
 * multipart upload id with a part size, and an expiry.
 */
namespace AlraLix.Contracts.Spatial;

public class PresignedUploadInitResponse
{
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public bool IsMultipart { get; set; }
    public string? UploadUrl { get; set; }
    public string? UploadId { get; set; }
    public long PartSizeBytes { get; set; }
    public DateTimeOffset ExpiresAt { get; set; }
}
