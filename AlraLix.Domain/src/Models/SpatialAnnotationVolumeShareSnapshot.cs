using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// Read-only projection of one measured-volume calculation's honest share inputs (footprint +
/// summary) for a SpatialLocation (§Spatial-Annotation Query Boundary — the
/// "derived-only" posture Spec §Core Storage Model explicitly allows): the dashboard/portal
/// share path's map footprint/summary source, sourced from the durable GeometryMeasurement
/// persisted by the measurement-persistence seam. The footprint is the
/// measured bind boundary in SOURCE coordinates — the same decomposition
/// ImageVolumeComputeService.LoadProductFootprintAsync snaps onto the displayed layer, but
/// source coordinates here, since this aggregation does not know which layer (original/color/
/// preview) a consumer's map display uses. Every other field mirrors
/// ImageVolumeCalculation's own recorded share input verbatim.
/// </summary>
public sealed record SpatialAnnotationVolumeShareSnapshot(
    System.Collections.Generic.IReadOnlyList<VolumePoint3D> Footprint,
    System.Guid? CalculationId,
    VolumeScalarResult? Result,
    VolumeReferenceSurface? ReferenceSurface,
    VolumeCalculationAssurance? Assurance,
    System.DateTime? CalculatedAtUtc,
    System.Guid? SourceBundleId = null);
