/*
 * Geometry contracts for defining a volume. A boundary of 3D points is given in a coordinate frame
 * with CRS, unit, handedness, up axis and transform lists, against a reference surface. The write
 * shape names the source bundle and artifact. The update request adds an expected revision and
 * optional display coordinates.
 */
namespace AlraLix.Contracts.Spatial;

public sealed class VolumePoint3DDto
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
}

public sealed class VolumeCoordinateFrameDto
{
    /// <summary>
    /// Crs and BoundaryToModel have no default and are null until set, while ModelToCalculation
    /// starts as an empty list.
    /// </summary>
    public string Crs { get; set; } = null!;
    public string Unit { get; set; } = "metre";
    public string Handedness { get; set; } = "right";
    public string UpAxis { get; set; } = "z";
    public List<double> BoundaryToModel { get; set; } = null!;
    public List<double> ModelToCalculation { get; set; } = [];
}

public sealed class VolumeReferenceSurfaceDto
{
    /// <summary>
    /// Defaults to a surface triangulated from the boundary; HorizontalElevation is optional.
    /// </summary>
    public string Kind { get; set; } = "boundaryTriangulatedSurface";
    public double? HorizontalElevation { get; set; }
}

public class VolumeDefinitionWriteDto
{
    public Guid SourceBundleId { get; set; }
    public Guid SourceArtifactId { get; set; }
    public List<VolumePoint3DDto> Boundary { get; set; } = [];
    public VolumeCoordinateFrameDto CoordinateFrame { get; set; } = new();
    public VolumeReferenceSurfaceDto ReferenceSurface { get; set; } = new();
}

public sealed class UpdateVolumeDefinitionRequest : VolumeDefinitionWriteDto
{
    /// <summary>
    /// ExpectedRevision holds the definition revision the caller believes is current when it sends
    /// the update.
    /// </summary>
    public int ExpectedRevision { get; set; }
    /// <summary>
    /// Optional display geometry in the same nested nullable layout as annotation coordinates.
    /// </summary>
    public List<List<double?>>? DisplayCoordinates { get; set; }
}
