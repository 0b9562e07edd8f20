using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// The explicit, small-vocabulary coordinate interpretation carried by a volumetric result
/// (PLAN.md sections 1 and 6). This domain model holds the vocabulary only; the actual bind to an
/// AEC-named result file is the infra <c>AlraLix.Infrastructure.AecV1.VolumeResult*</c> record
/// (plan section 6.3), kept apart so the domain layer needs no transport library.
/// </summary>
/// <param name="Unit">The one uniform length unit of the whole calculation. Default Metres.</param>
/// <param name="Handedness">Right-handed 90 degree west-up by default; the opposite handedness, a
/// non-90 degree angle, or north-up is deferred (plan section 1.2).</param>
/// <param name="UpAxis">The vertical-evidence axis this iteration accepts; the point cloud and heightmap
/// both use Z-up. A non-Z-up or oblique-elevation value is rejected by the validator.</param>
/// <param name="ModelToCalculation">The 16 row-major doubles of the model-to-local-cartesian uniform
/// metric similarity transform, exactly one of which must be supplied. Because every axis shares the
/// one uniform scale, this scale is unskewable and is the single source of the derived length multiplier
/// and area factor (plan section 1.5).</param>
/// <param name="Crs">The validated horizontal geodetic datum, the only CRS kind accepted here (Geographic
/// 3D, Projected, VerticalOnly, DerivedProjectedEngineering and ModelOnly are rejected). Required and
/// only reached once <see cref="ModelToCalculation"/> is verifiably orthogonal-uniform and isometric;
/// the orthogonality, uniform-scale and isometry span checks are authoritative on the supplied 16 entries
/// and no Crs value can vouch for or substitute for those (PLAN.md section 1.5).</param>
/// <param name="BoundaryToModel">The optional, never-defaulted 16 row-major doubles of the one whole
/// post-hash boundary-to-model correction (a CRS or unit change only, situated strictly after and outside
/// the content-hash boundary), or <see langword="null"/> when no such correction was applied. Whenever
/// this is supplied its own upper-left 3 by 3 linear part must itself be orthogonal-uniform and isometric;
/// because it is outside the hash the content verifier cannot vouch for it, so its own span closure is
/// deliberately checked inside the validator and never assumed elsewhere. Deliberately outside the content
/// hash (PLAN.md section 1.5).</param>
public sealed record VolumeCoordinateFrame(
    VolumeLengthUnit Unit,
    VolumeHandedness Handedness,
    VolumeUpAxis UpAxis,
    IReadOnlyList<double> ModelToCalculation,
    string Crs,
    IReadOnlyList<double>? BoundaryToModel = null)
{
    /// <summary>The scalar count of one row-major 4 by 4 transform (PLAN.md section 1.5).</summary>
    public const int TransformElementCount = 16;
}
