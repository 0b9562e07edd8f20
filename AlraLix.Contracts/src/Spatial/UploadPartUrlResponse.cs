/*
 * Gives one numbered upload part its URL and the time that URL expires.
 */
namespace AlraLix.Contracts.Spatial;

public class UploadPartUrlResponse
{
    public int PartNumber { get; set; }
    public string Url { get; set; } = string.Empty;
    public DateTimeOffset ExpiresAt { get; set; }
}
