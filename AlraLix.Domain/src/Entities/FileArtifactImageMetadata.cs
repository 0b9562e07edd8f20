/*
 * Stores the result of extracting image metadata for one artifact and links it to the index run
 * that produced it. Outcome and an optional ReasonCode describe how extraction ended, and the
 * extractor's name and version are stored with the result. Every measured value is nullable, so a
 * tag that is absent stays null instead of reading as zero. Both navigations are JsonIgnore'd, so
 * serializing this record emits only the two ids.
 */
using System.Text.Json.Serialization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Extracted EXIF/maker metadata on an artifact version.</summary>
public sealed class FileArtifactImageMetadata
{
    /// <summary>
    /// These length limits are declared here but not checked by this class.
    /// </summary>
    public const int IdentityMaxLength = 256;
    public const int VersionMaxLength = 64;
    public const int ReasonCodeMaxLength = 80;
    public const int CameraTextMaxLength = 160;
    public const int VendorJsonMaxBytes = 16_384;

    public Guid FileArtifactId { get; set; }
    [JsonIgnore]
    public FileArtifact FileArtifact { get; set; } = null!;
    public Guid ArtifactMetadataIndexRunId { get; set; }
    [JsonIgnore]
    public ArtifactMetadataIndexRun ArtifactMetadataIndexRun { get; set; } = null!;
    public ImageMetadataExtractionOutcome Outcome { get; set; }
    public string? ReasonCode { get; set; }
    public DateTime CompletedAtUtc { get; set; }
    public string SourceIdentity { get; set; } = string.Empty;
    public string ExtractorName { get; set; } = string.Empty;
    public string ExtractorVersion { get; set; } = string.Empty;
    /// <summary>
    /// The offset source is stored as separate text, because a DateTimeOffset alone does not show
    /// where its offset came from.
    /// </summary>
    public DateTimeOffset? CapturedAt { get; set; }
    public string? CapturedAtOffsetSource { get; set; }
    public int? PixelWidth { get; set; }
    public int? PixelHeight { get; set; }
    public int? Orientation { get; set; }
    public string? CameraMake { get; set; }
    public string? CameraModel { get; set; }
    public double? LatitudeDegrees { get; set; }
    public double? LongitudeDegrees { get; set; }
    /// <summary>
    /// GPS, relative and absolute altitudes are kept as three independent values, and none is
    /// derived from another here.
    /// </summary>
    public double? GpsAltitudeMetres { get; set; }
    public double? RelativeAltitudeMetres { get; set; }
    public double? AbsoluteAltitudeMetres { get; set; }
    public string? RtkStatus { get; set; }
    public double? RtkHorizontalStdDevMetres { get; set; }
    public double? RtkVerticalStdDevMetres { get; set; }
    public double? GimbalYawDegrees { get; set; }
    public double? GimbalPitchDegrees { get; set; }
    public double? GimbalRollDegrees { get; set; }
    public double? FlightYawDegrees { get; set; }
    public double? FlightPitchDegrees { get; set; }
    public double? FlightRollDegrees { get; set; }
    public double? FocalLengthMillimetres { get; set; }
    public double? CalibratedFocalLengthPixels { get; set; }
    public double? CalibratedOpticalCenterX { get; set; }
    public double? CalibratedOpticalCenterY { get; set; }
    /// <summary>
    /// Distortion and vendor data stay as raw JSON strings. VendorJsonMaxBytes counts bytes, not
    /// characters.
    /// </summary>
    public string? DistortionJson { get; set; }
    public string? VendorMetadataJson { get; set; }
    /// <summary>
    /// These target coordinates are stored separately from the camera's own LatitudeDegrees,
    /// LongitudeDegrees and altitude fields.
    /// </summary>
    public double? LrfTargetLatitudeDegrees { get; set; }
    public double? LrfTargetLongitudeDegrees { get; set; }
    public double? LrfTargetAltitudeMetres { get; set; }
    public double? LrfTargetDistanceMetres { get; set; }
}
