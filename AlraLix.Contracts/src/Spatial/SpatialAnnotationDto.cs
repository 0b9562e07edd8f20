/*
 * Read model of a spatial annotation at a location. Text, category, status, priority and color
 * describe it, and a position, altitude mode, optional saved view and normal place it. A geometry
 * type with coordinate lists gives its shape, creator, author and assignee ids record who is
 * involved, and attached documents and an optional volume definition complete it.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Spatial;

public class SpatialAnnotationDto
{
    public Guid Id { get; set; }
    public Guid LocationId { get; set; }

    public string Title { get; set; } = string.Empty;
    public string? Body { get; set; }
    public string Category { get; set; } = "info";
    public string Status { get; set; } = "open";
    public string? Priority { get; set; }
    public string? Color { get; set; }
    public AnnotationPositionDto Position { get; set; } = new();
    public string AltitudeMode { get; set; } = "clampToSurface";
    public AnnotationSavedViewDto? SavedView { get; set; }
    public AnnotationNormalDto? Normal { get; set; }
    public string GeometryType { get; set; } = "point";
    /// <summary>
    /// One inner list per coordinate; nullable entries let a component be missing while the list
    /// keeps its shape.
    /// </summary>
    public List<List<double?>> Coordinates { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public Guid? CreatedBy { get; set; }
    public Guid? AuthorUserId { get; set; }
    public Guid? AssigneeUserId { get; set; }
    public List<SpatialAnnotationDocumentDto> Documents { get; set; } = new();
    /// <summary>
    /// Null when no volume definition is attached.
    /// </summary>
    public SpatialAnnotationVolumeDto? Volume { get; set; }
}
