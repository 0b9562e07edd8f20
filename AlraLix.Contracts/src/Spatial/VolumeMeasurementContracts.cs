/*
 * Defines data shapes for volume measurement calculations and their outputs.
 * VolumeCalculationSummaryDto carries status, progress and result. VolumeCalculationDetailDto
 * extends it with the pinned input, indexed geometry, source, coordinate frame, reference surface
 * and evidence references. Artifacts are pinned by id, version and SHA-256 checksum, with a size
 * on model artifact pins. PublicSpatialSharedVolumeResponse exposes a smaller, optional subset of
 * a calculation's outcome.
 */
namespace AlraLix.Contracts.Spatial;

/// <summary>
/// Identifies a capability source by bundle id plus an artifact id, version and SHA-256 checksum.
/// </summary>
public sealed class VolumeMeasurementCapabilitySourceDto
{
    public Guid BundleId { get; set; }
    public Guid ArtifactId { get; set; }
    public int ArtifactVersion { get; set; }
    public string ArtifactChecksumSha256 { get; set; } = string.Empty;
}

/// <summary>
/// InputMode, Status and Assurance default to legacyPxvs, queued and
/// serverCalculatedFromClientSnapshot, so a new summary reads as queued. IsCurrent and IsStale are
/// separate flags that both start false.
/// </summary>
public class VolumeCalculationSummaryDto
{
    public Guid Id { get; set; }
    public int DefinitionRevision { get; set; }
    public string InputMode { get; set; } = "legacyPxvs";
    public string Status { get; set; } = "queued";
    public string Assurance { get; set; } = "serverCalculatedFromClientSnapshot";
    public bool IsCurrent { get; set; }
    public bool IsStale { get; set; }
    public int ProgressPercent { get; set; }
    public string? ProgressMessage { get; set; }
    public VolumeScalarResultDto? Result { get; set; }
    public string? Message { get; set; }
    /// <summary>
    /// DiagnosticCodes and CoverageGapPoints start as empty arrays rather than null.
    /// </summary>
    public IReadOnlyList<string> DiagnosticCodes { get; set; } = Array.Empty<string>();
    public IReadOnlyList<VolumePoint3DDto> CoverageGapPoints { get; set; } = Array.Empty<VolumePoint3DDto>();
    public DateTime QueuedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? CancellationRequestedAtUtc { get; set; }
}

public sealed class VolumeModelArtifactPinDto
{
    public Guid ArtifactId { get; set; }
    public int ArtifactVersion { get; set; }
    public string ArtifactChecksumSha256 { get; set; } = string.Empty;
    public long ArtifactSizeBytes { get; set; }
}

/// <summary>
/// Pins indexed geometry by index version and digests, lists each pinned model artifact, and
/// records the spatial index run and the selected chunk count; the decoded geometry digest is
/// optional.
/// </summary>
public sealed class VolumeIndexedGeometryPinDto
{
    public string GeometryIndexVersion { get; set; } = string.Empty;
    public string GeometryIndexDigestSha256 { get; set; } = string.Empty;
    public string ModelArtifactSetDigestSha256 { get; set; } = string.Empty;
    public IReadOnlyList<VolumeModelArtifactPinDto> ModelArtifacts { get; set; } = Array.Empty<VolumeModelArtifactPinDto>();
    public Guid ModelSpatialIndexRunId { get; set; }
    public string SidecarFormatVersion { get; set; } = string.Empty;
    public int SelectedChunkCount { get; set; }
    public string? DecodedGeometryDigestSha256 { get; set; }
}

/// <summary>
/// Source, CoordinateFrame and ReferenceSurface start as new instances, so they are not null after
/// construction; the input pin, indexed geometry and evidence pin are optional.
/// </summary>
public sealed class VolumeCalculationDetailDto : VolumeCalculationSummaryDto
{
    public Guid? InputArtifactId { get; set; }
    public string? InputChecksumSha256 { get; set; }
    public int? InputSchemaVersion { get; set; }
    public VolumeIndexedGeometryPinDto? IndexedGeometry { get; set; }
    public VolumeSourceSummaryDto Source { get; set; } = new();
    public string DefinitionDigestSha256 { get; set; } = string.Empty;
    public VolumeCoordinateFrameDto CoordinateFrame { get; set; } = new();
    public VolumeReferenceSurfaceDto ReferenceSurface { get; set; } = new();
    public string AlgorithmVersion { get; set; } = string.Empty;
    public Guid? EvidenceArtifactId { get; set; }
    public string? EvidenceChecksumSha256 { get; set; }
}

/// <summary>
/// Adds the evidence artifact id and its SHA-256 checksum to the presigned download fields.
/// </summary>
public sealed class VolumeEvidenceDownloadResponse : PresignedDownloadResponse
{
    public Guid ArtifactId { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
}

/// <summary>
/// Every property except Footprint is nullable, and Footprint starts as an empty array. Assurance
/// is a nullable string with no default here, unlike on the summary.
/// </summary>
public sealed class PublicSpatialSharedVolumeResponse
{
    public Guid? SourceBundleId { get; set; }
    public Guid? CalculationId { get; set; }
    public VolumeScalarResultDto? Result { get; set; }
    public VolumeReferenceSurfaceDto? ReferenceSurface { get; set; }
    public IReadOnlyList<VolumePoint3DDto> Footprint { get; set; } = Array.Empty<VolumePoint3DDto>();
    public string? Assurance { get; set; }
    public DateTime? CalculatedAtUtc { get; set; }
}
