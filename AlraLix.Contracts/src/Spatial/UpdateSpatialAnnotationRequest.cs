/*
 * Partial update for an annotation; every value is nullable, so a request can carry just the
 * fields it sets. Priority, color, saved view and assignee each pair with a Clear flag, so
 * removing a value is a separate state in the request from leaving it null.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateSpatialAnnotationRequest
{
    public string? Title { get; set; }
    public string? Body { get; set; }
    public AnnotationPositionDto? Position { get; set; }
    public AnnotationNormalDto? Normal { get; set; }
    public string? AltitudeMode { get; set; }
    public string? Category { get; set; }
    public string? Status { get; set; }
    public string? Priority { get; set; }
    public bool ClearPriority { get; set; }
    public string? Color { get; set; }
    public bool ClearColor { get; set; }
    public AnnotationSavedViewDto? SavedView { get; set; }
    public bool ClearSavedView { get; set; }
    public string? GeometryType { get; set; }
    /// <summary>
    /// Coordinates follow the same nested nullable layout as the annotation read model.
    /// </summary>
    public List<List<double?>>? Coordinates { get; set; }
    public Guid? AssigneeUserId { get; set; }
    public bool ClearAssignee { get; set; }
    /// <summary>
    /// Null here is distinct from an empty list, which is a present list with no ids.
    /// </summary>
    public List<Guid>? DocumentIds { get; set; }
}
