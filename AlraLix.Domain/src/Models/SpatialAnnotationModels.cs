namespace AlraLix.Domain.Models;
/// <summary>Vector3-like camera coordinates.</summary>
public sealed record SpatialAnnotationViewVector(
    double X,
    double Y,
    double Z);

/// <summary>Saved camera restoration metadata: position, target and field of view.</summary>
public sealed record SpatialAnnotationSavedView(
    SpatialAnnotationViewVector CamPos,
    SpatialAnnotationViewVector CamTarget,
    double Fov);

/// <summary>Longitude/latitude coordinate with optional altitude.</summary>
public sealed record SpatialAnnotationCoordinate(
    double Longitude,
    double Latitude,
    double? Altitude);
