/*
 * Reports whether volume measurement can be used and why not. Separate flags cover availability,
 * enablement, user eligibility and source support, with reasons and the accepted source and
 * reference-surface kinds. A nested object gives the same kind of report for indexed calculation,
 * with its limits and version strings.
 */
namespace AlraLix.Contracts.Spatial;

public sealed class VolumeMeasurementCapabilityDto
{
    public bool Available { get; set; }
    public bool Enabled { get; set; }
    public bool EligibleUser { get; set; }
    public bool SourceSupported { get; set; }
    /// <summary>
    /// Null when no source is described.
    /// </summary>
    public VolumeMeasurementCapabilitySourceDto? Source { get; set; }
    public List<string> Reasons { get; set; } = [];
    public List<string> AcceptedSourceKinds { get; set; } = [];
    public List<string> ReferenceSurfaceKinds { get; set; } = [];
    /// <summary>
    /// Starts as an instance with Enabled and Available set to false, so the nested report is
    /// present by default rather than null.
    /// </summary>
    public IndexedVolumeCalculationCapabilityDto IndexedVolumeCalculation { get; set; } = new()
    {
        Enabled = false,
        Available = false
    };
}

public sealed class IndexedVolumeCalculationCapabilityDto
{
    public bool Enabled { get; set; }
    public bool Available { get; set; }
    public List<string> Reasons { get; set; } = [];
    /// <summary>
    /// Run, annotation, definition revision and digest are nullable and filled only when an indexed
    /// calculation is tied to a definition.
    /// </summary>
    public Guid? ModelSpatialIndexRunId { get; set; }
    public Guid? AnnotationId { get; set; }
    public int? DefinitionRevision { get; set; }
    public string? DefinitionDigestSha256 { get; set; }
    /// <summary>
    /// MaxFootprintVertices and CalculationTimeoutSeconds give numeric limits for the calculation;
    /// the version strings identify algorithm, index and sidecar formats.
    /// </summary>
    public int MaxFootprintVertices { get; set; }
    public int CalculationTimeoutSeconds { get; set; }
    public string AlgorithmVersion { get; set; } = string.Empty;
    public string GeometryIndexVersion { get; set; } = string.Empty;
    public string GeometrySidecarFormatVersion { get; set; } = string.Empty;
    public List<string> ReferenceSurfaceKinds { get; set; } = [];
}
