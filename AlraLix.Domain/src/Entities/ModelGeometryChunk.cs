/*
 * A plain mutable class with no behavior. Nullable fields hold optional tile, mesh and source
 * placement. The six Min and Max values give an axis-aligned box. The sidecar fields name a
 * separately stored object by bucket, key, checksum, version and size.
 */
namespace AlraLix.Domain.Entities;

/// <summary>
/// One indexed geometry chunk of a model artifact, with its tile position, bounds and sidecar.
/// </summary>
public class ModelGeometryChunk
{
    public Guid ModelArtifactId { get; set; }
    public string ChunkIdentity { get; set; } = string.Empty;
    public Guid? TilesetArtifactId { get; set; }
    public string? TileHierarchyPath { get; set; }
    public string? TilePath { get; set; }
    public string? TileRefinement { get; set; }
    public int? Level { get; set; }
    public int? NodeIndex { get; set; }
    public int? MeshIndex { get; set; }
    public int? PrimitiveIndex { get; set; }
    public double? GeometricError { get; set; }
    public string Encoding { get; set; } = string.Empty;
    /// <summary>
    /// A byte range in the source given as start and length; both stay null when no range is set.
    /// </summary>
    public long? SourceRangeStart { get; set; }
    public long? SourceRangeLength { get; set; }
    /// <summary>
    /// MinX to MaxZ bound the chunk as an axis-aligned box; all six default to 0.
    /// </summary>
    public double MinX { get; set; }
    public double MinY { get; set; }
    public double MinZ { get; set; }
    public double MaxX { get; set; }
    public double MaxY { get; set; }
    public double MaxZ { get; set; }
    /// <summary>
    /// This defaults to empty text rather than null, as ChunkIdentity and Encoding do.
    /// </summary>
    public string TransformJson { get; set; } = string.Empty;
    public string? SidecarBucket { get; set; }
    public string? SidecarObjectKey { get; set; }
    public string? SidecarChecksumSha256 { get; set; }
    public string? SidecarFormatVersion { get; set; }
    public long? SidecarSizeBytes { get; set; }
    public int TriangleCount { get; set; }
    public int BvhNodeCount { get; set; }
}
