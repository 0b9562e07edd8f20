/*
 * Stores one source image's camera pose, lens geometry and usability verdict under a spatial index
 * run. The record refers back to its run and to the image's file artifact, and keeps the model and
 * source bundles only as IDs.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Domain.Entities;

/// <summary>Projected camera state for one exact usable source bundle in a model's directly linked lineage.</summary>
public sealed class ModelSourceImageSpatialRecord
{
    /// <summary>
    /// Length limits for the reason code and version strings; nothing in this class checks them.
    /// </summary>
    public const int ReasonCodeMaxLength = 80;
    public const int VersionMaxLength = 64;

    public Guid Id { get; set; }

    public Guid ModelSpatialIndexRunId { get; set; }
    [JsonIgnore]
    public ModelSpatialIndexRun? ModelSpatialIndexRun { get; set; }

    public Guid ModelBundleId { get; set; }
    public Guid SourceBundleId { get; set; }
    public Guid FileArtifactId { get; set; }
    [JsonIgnore]
    public FileArtifact? FileArtifact { get; set; }

    public bool IsUsable { get; set; }
    /// <summary>
    /// Set independently of IsUsable; no rule in this class ties the two together.
    /// </summary>
    public string? ExclusionReasonCode { get; set; }
    public double PoseQuality { get; set; }

    public double CameraEcefX { get; set; }
    public double CameraEcefY { get; set; }
    public double CameraEcefZ { get; set; }
    /// <summary>
    /// Forward, right and up give the camera's orientation as three direction vectors, in the same
    /// frame as the ECEF position above.
    /// </summary>
    public double ForwardX { get; set; }
    public double ForwardY { get; set; }
    public double ForwardZ { get; set; }
    public double RightX { get; set; }
    public double RightY { get; set; }
    public double RightZ { get; set; }
    public double UpX { get; set; }
    public double UpY { get; set; }
    public double UpZ { get; set; }

    public int PixelWidth { get; set; }
    public int PixelHeight { get; set; }
    public double FocalLengthPixels { get; set; }
    public double OpticalCenterX { get; set; }
    public double OpticalCenterY { get; set; }
    public double NearMetres { get; set; }
    public double FarMetres { get; set; }
    public DateTimeOffset? CapturedAt { get; set; }
    public string DerivationVersion { get; set; } = string.Empty;
}
