/*
 * Records one spatial indexing pass over a model. It holds the inputs used (the model bundle, an
 * optional source bundle and metadata run, with their digests and versions), the run's status and
 * outcome, an optional origin and transform, and counts of geometry chunks and source cameras.
 * Geometry chunks and source-image records hang off the run through its two collections, and each
 * source-image record refers back to its run.
 */
using System.Text.Json.Serialization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Bounded ECEF geometry and source-camera index derived from one model's bytes and direct-lineage metadata.</summary>
public sealed class ModelSpatialIndexRun
{
    /// <summary>
    /// Length limits for the version, digest, reason and message strings; nothing here enforces
    /// them.
    /// </summary>
    public const int VersionMaxLength = 64;
    public const int DigestMaxLength = 128;
    public const int ReasonCodeMaxLength = 80;
    public const int MessageMaxLength = 500;

    public Guid Id { get; set; }

    public Guid ModelBundleId { get; set; }
    /// <summary>
    /// JsonIgnore on this reference and the others keeps related entities out of JSON output,
    /// including the run-to-record loop formed by SourceImages.
    /// </summary>
    [JsonIgnore]
    public ArtifactBundle? ModelBundle { get; set; }

    public Guid? SourceBundleId { get; set; }
    [JsonIgnore]
    public ArtifactBundle? SourceBundle { get; set; }

    public Guid? ArtifactMetadataIndexRunId { get; set; }
    [JsonIgnore]
    public ArtifactMetadataIndexRun? ArtifactMetadataIndexRun { get; set; }

    public string IndexVersion { get; set; } = string.Empty;
    public string GeometryVersion { get; set; } = string.Empty;
    public string CameraVersion { get; set; } = string.Empty;
    public string ModelArtifactSetDigest { get; set; } = string.Empty;
    public string SourceMetadataArtifactSetDigest { get; set; } = string.Empty;
    public string? GeometryIndexDigestSha256 { get; set; }

    public SpatialIndexRunStatus Status { get; set; }
    public ModelSpatialIndexDisposition? Disposition { get; set; }
    /// <summary>
    /// Defaults to "ecef" (earth-centred, earth-fixed); the origin coordinates are nullable and
    /// stay unset until something assigns them.
    /// </summary>
    public string CoordinateFrame { get; set; } = "ecef";
    public double? OriginEcefX { get; set; }
    public double? OriginEcefY { get; set; }
    public double? OriginEcefZ { get; set; }
    public string? TransformJson { get; set; }

    public int GeometryChunkCount { get; set; }
    public int SourceImageCount { get; set; }
    public int UsableCameraCount { get; set; }
    public int ExcludedCameraCount { get; set; }
    public string? CapabilityReasonCode { get; set; }
    public string? StatusMessage { get; set; }

    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }

    [JsonIgnore]
    public ICollection<ModelGeometryChunk> GeometryChunks { get; set; } = new List<ModelGeometryChunk>();
    [JsonIgnore]
    public ICollection<ModelSourceImageSpatialRecord> SourceImages { get; set; } = new List<ModelSourceImageSpatialRecord>();
}
