/*
 * Describes a download link: its URL, delivery mode defaulting to "presigned", expiry, file name
 * and range-request support.
 */
namespace AlraLix.Contracts.Spatial;

public class PresignedDownloadResponse
{
    public string Url { get; set; } = string.Empty;
    public string Delivery { get; set; } = "presigned";
    public DateTimeOffset ExpiresAt { get; set; }
    public string? FileName { get; set; }
    public bool SupportsRangeRequests { get; set; }
}
