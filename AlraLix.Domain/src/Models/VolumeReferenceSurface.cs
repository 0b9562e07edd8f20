using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// One validated result's reference surface (PLAN.md section 1.6). This iteration consumes only the
/// horizontal elevation reference surface; the reference-surface pair invariant is owned structurally by
/// the Infrastructure result-model type (plan section 6.3), so this domain model holds just the kind and
/// the optional elevation.
/// </summary>
/// <param name="Kind">Which reference surface this result is measured against. Only HorizontalElevation
/// is accepted this iteration; Terrain and Plane are deferred (plan section 1.6).</param>
/// <param name="HorizontalElevation">The horizontal elevation, in the frame's length unit, any value at
/// all (including zero or a negative); present whenever the kind is HorizontalElevation.</param>
public sealed record VolumeReferenceSurface(
    VolumeReferenceSurfaceKind Kind,
    double? HorizontalElevation);
