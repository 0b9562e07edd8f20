/*
 * Read-side contracts for a volume attached to an annotation. The volume holds its definition
 * revision, source summary, boundary, coordinate frame, reference surface, definition digest and
 * update time. It may also link a current calculation summary carrying status, revision, freshness
 * flags, an assurance label and scalar results.
 */
namespace AlraLix.Contracts.Spatial;

public sealed class VolumeSourceSummaryDto
{
    public Guid BundleId { get; set; }
    public Guid ArtifactId { get; set; }
    public int ArtifactVersion { get; set; }
}

public sealed class VolumeScalarResultDto
{
    /// <summary>
    /// Areas are in square metres and volumes in cubic metres; cut, fill and net are reported as
    /// separate values.
    /// </summary>
    public double ProjectedAreaSquareMetres { get; set; }
    public double CoveredAreaSquareMetres { get; set; }
    public double CoverageRatio { get; set; }
    public double CutCubicMetres { get; set; }
    public double FillCubicMetres { get; set; }
    public double NetCubicMetres { get; set; }
}

public sealed class VolumeCurrentCalculationSummaryDto
{
    public Guid CalculationId { get; set; }
    /// <summary>
    /// Status starts as "queued" until a real state is set.
    /// </summary>
    public string Status { get; set; } = "queued";
    /// <summary>
    /// DefinitionRevision records which definition revision the calculation belongs to; it is a
    /// separate field from Revision on the volume itself.
    /// </summary>
    public int DefinitionRevision { get; set; }
    /// <summary>
    /// IsCurrent and IsStale are independent flags set by the sender.
    /// </summary>
    public bool IsCurrent { get; set; }
    public bool IsStale { get; set; }
    public string Assurance { get; set; } = "serverCalculatedFromClientSnapshot";
    /// <summary>
    /// Result and CompletedAtUtc are nullable, so a calculation without a finished result carries
    /// neither.
    /// </summary>
    public VolumeScalarResultDto? Result { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
}

public sealed class SpatialAnnotationVolumeDto
{
    public int Revision { get; set; }
    public VolumeSourceSummaryDto Source { get; set; } = new();
    public List<VolumePoint3DDto> Boundary { get; set; } = [];
    public VolumeCoordinateFrameDto CoordinateFrame { get; set; } = new();
    public VolumeReferenceSurfaceDto ReferenceSurface { get; set; } = new();
    /// <summary>
    /// Digest of the volume definition; it starts as an empty string until set.
    /// </summary>
    public string DefinitionDigestSha256 { get; set; } = string.Empty;
    public VolumeCurrentCalculationSummaryDto? CurrentCalculation { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
}
