/*
 * Two value records: a header holding node and triangle counts, an origin, a double-precision
 * bounding box and two long offsets, and a node holding a float bounding box, two child indices
 * and a triangle range.
 */
namespace AlraLix.Domain.Services;

public readonly record struct ModelGeometrySidecarHeader(
    int NodeCount,
    int TriangleCount,
    double OriginX,
    double OriginY,
    double OriginZ,
    double MinX,
    double MinY,
    double MinZ,
    double MaxX,
    double MaxY,
    double MaxZ,
    long NodesOffset,
    long TrianglesOffset)
{
    /// <summary>
    /// Only the nine double fields are tested; counts and offsets are not checked here.
    /// </summary>
    public bool AllFinite => double.IsFinite(OriginX)
                             && double.IsFinite(OriginY)
                             && double.IsFinite(OriginZ)
                             && double.IsFinite(MinX)
                             && double.IsFinite(MinY)
                             && double.IsFinite(MinZ)
                             && double.IsFinite(MaxX)
                             && double.IsFinite(MaxY)
                             && double.IsFinite(MaxZ);
}

public readonly record struct ModelGeometrySidecarNode(
    float MinX,
    float MinY,
    float MinZ,
    float MaxX,
    float MaxY,
    float MaxZ,
    int LeftChild,
    int RightChild,
    int FirstTriangle,
    int TriangleCount)
{
    /// <summary>
    /// A node with zero triangles counts as interior, whatever its child indices hold.
    /// </summary>
    public bool IsLeaf => TriangleCount > 0;
}
