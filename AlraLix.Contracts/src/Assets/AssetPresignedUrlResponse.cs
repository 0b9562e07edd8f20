/*
 * Carries a presigned asset URL together with its storage path and the instant it expires.
 */
using AlraLix.Contracts.Spatial;

namespace AlraLix.Contracts.Assets;

public class AssetPresignedUrlResponse
{
    public string Url { get; set; } = string.Empty;
    public string Path { get; set; } = string.Empty;
    public DateTimeOffset ExpiresAt { get; set; }
}
