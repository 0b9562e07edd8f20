/*
 * Request and response shapes for finding source images that relate to a single geographic point.
 * The request gives latitude, longitude, altitude in metres, a coordinate frame that defaults to
 * "wgs84", and an optional result limit. The response pairs a capability object with a ranked list
 * of matches. Each match names an artifact and its source bundle, and carries a score, pose
 * quality, camera distance and projected pixel position.
 */
using System.ComponentModel.DataAnnotations;
namespace AlraLix.Contracts.Spatial;

public sealed class PointSourceImageLookupRequest
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public double AltitudeMetres { get; set; }
    public string CoordinateFrame { get; set; } = "wgs84";
    /// <summary>
    /// Null means the request sets no explicit cap on the number of matches.
    /// </summary>
    public int? Limit { get; set; }
}

public sealed class PointSourceImageMatchDto
{
    public Guid ArtifactId { get; set; }
    public Guid SourceBundleId { get; set; }
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTimeOffset? CapturedAt { get; set; }
    public int Rank { get; set; }
    public double Score { get; set; }
    public double PoseQuality { get; set; }
    public double CameraDistanceMetres { get; set; }
    public double ProjectedPixelX { get; set; }
    public double ProjectedPixelY { get; set; }
    public string Visibility { get; set; } = "projection";
}

public sealed class PointSourceImageLookupResponse
{
    public PointSourceImageCapabilityDto Capability { get; set; } = new();
    /// <summary>
    /// Starts as an empty array, so a response that is never filled serializes an empty list rather
    /// than null.
    /// </summary>
    public IReadOnlyList<PointSourceImageMatchDto> Matches { get; set; }
        = Array.Empty<PointSourceImageMatchDto>();
}
