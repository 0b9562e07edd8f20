/*
 * Entity model for one annotation placed on a spatial location, and the join entity that attaches
 * file artifacts to annotations. An annotation has a title, category, status and optional
 * priority. It also carries a geometry type with an ordered coordinate list, an optional saved
 * view, an optional normal vector, and creator and assignee references. The volume definition and
 * document links have JsonIgnore, so JSON serialization of an annotation leaves them out.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Entities;

public class SpatialAnnotation
{
    /// <summary>
    /// Upper bound for the length of Color; no code in this class checks it.
    /// </summary>
    public const int ColorMaxLength = 7;

    public Guid Id { get; set; }
    public Guid SpatialLocationId { get; set; }
    public SpatialLocation SpatialLocation { get; set; } = null!;
    public string Title { get; set; } = string.Empty;
    public string? Body { get; set; }
    public SpatialAnnotationCategory Category { get; set; }
    public SpatialAnnotationStatus Status { get; set; }
    public SpatialAnnotationPriority? Priority { get; set; }
    public string? Color { get; set; }
    public SpatialAnnotationAltitudeMode AltitudeMode { get; set; }
    public List<SpatialAnnotationCoordinate> Coordinates { get; set; } = [];
    public SpatialAnnotationGeometryType GeometryType { get; set; }
    public SpatialAnnotationSavedView? SavedView { get; set; }
    /// <summary>
    /// Each normal component is nullable on its own, so this class does not force all three to be
    /// set together.
    /// </summary>
    public double? NormalX { get; set; }
    public double? NormalY { get; set; }
    public double? NormalZ { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public Guid? AssigneeUserId { get; set; }
    public User? AssigneeUser { get; set; }

    /// <summary>
    /// Left out of JSON output, so serializing an annotation does not pull in its volume definition
    /// or, through it, the calculations.
    /// </summary>
    [JsonIgnore]
    public SpatialAnnotationVolumeDefinition? VolumeDefinition { get; set; }

    [JsonIgnore]
    public ICollection<SpatialAnnotationDocumentLink> DocumentLinks { get; set; } =
        new List<SpatialAnnotationDocumentLink>();
}

public class SpatialAnnotationDocumentLink
{
    public Guid SpatialAnnotationId { get; set; }
    public SpatialAnnotation SpatialAnnotation { get; set; } = null!;
    public Guid FileArtifactId { get; set; }
    public FileArtifact FileArtifact { get; set; } = null!;
    /// <summary>
    /// Ordering value for the links of one annotation; nothing in this class checks that it is
    /// unique or contiguous.
    /// </summary>
    public int SortOrder { get; set; }
    public DateTime CreatedAt { get; set; }
}
