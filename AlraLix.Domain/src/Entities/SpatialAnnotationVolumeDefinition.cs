/*
 * Pins the inputs of an annotation's volume: boundary points, the source artifact, the transform
 * digest, the coordinate frame, the reference surface and a definition digest. It holds a revision
 * number that starts at 1, an optional pointer to the current calculation, and the collection of
 * all calculations. Its length constants are reused by the calculation and chunk-pin entities.
 */
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Entities;

public class SpatialAnnotationVolumeDefinition
{
    /// <summary>
    /// Calculation and chunk-pin HasDigest checks require digests to be exactly this length, not
    /// merely at most.
    /// </summary>
    public const int DigestMaxLength = 64;
    public const int BucketMaxLength = 255;
    public const int ObjectKeyMaxLength = 1024;

    public Guid SpatialAnnotationId { get; set; }
    public SpatialAnnotation SpatialAnnotation { get; set; } = null!;
    public List<VolumePoint3D> Boundary { get; set; } = [];
    public Guid SourceBundleId { get; set; }
    public Guid SourceArtifactId { get; set; }
    public int SourceArtifactVersion { get; set; }
    public string SourceArtifactChecksumSha256 { get; set; } = string.Empty;
    public long SourceArtifactSizeBytes { get; set; }
    public string SourceBucket { get; set; } = string.Empty;
    public string SourceObjectKey { get; set; } = string.Empty;
    public string TransformDigestSha256 { get; set; } = string.Empty;
    public VolumeCoordinateFrame CoordinateFrame { get; set; }
    public VolumeReferenceSurface ReferenceSurface { get; set; }
    public string DefinitionDigestSha256 { get; set; } = string.Empty;
    /// <summary>
    /// A new definition starts at revision 1; this class contains nothing that increments it.
    /// </summary>
    public int Revision { get; set; } = 1;
    /// <summary>
    /// Null while no calculation is marked current, for example before the first run.
    /// </summary>
    public Guid? CurrentCalculationId { get; set; }
    public SpatialAnnotationVolumeCalculation? CurrentCalculation { get; set; }
    public ICollection<SpatialAnnotationVolumeCalculation> Calculations { get; set; } =
        new List<SpatialAnnotationVolumeCalculation>();
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
}
