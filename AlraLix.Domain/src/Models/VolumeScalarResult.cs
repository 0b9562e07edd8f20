namespace AlraLix.Domain.Models;

/// <summary>
/// The six scalar key results of one validated calculation against the horizontal elevation reference
/// surface (PLAN.md section 1.4 and 1.6). Every value here is a derived magnitude; the engine computes
/// them, the validator only confirms them.
/// </summary>
/// <param name="ProjectedAreaSquareMetres">The region's plan area, always in square metres. Derived from
/// the validated boundary and the frame's length multiplier ^ 2 (section 1.4), so it is authoritative and
/// never a transcribed, independently settable fact.</param>
/// <param name="CoveredAreaSquareMetres">The intersection of the boundary with the vertically overlapping
/// DEM footprint, in square metres. CoveredAreaSquareMetres / ProjectedAreaSquareMetres is the only place
/// coverage may be stated (section 1.4) and a value equal to the whole boundary never stands alone.</param>
/// <param name="CoverageRatio">CoveredAreaSquareMetres / ProjectedAreaSquareMetres, rounded to storable
/// precision independently of the two areas it ratios (sections 1.4 and 1.8).</param>
/// <param name="CutCubicMetres">Material below the horizontal elevation (elevation - Z > 0) inside the
/// intersection, always a non-negative value, cubic metres, from the cloud triangulation.</param>
/// <param name="FillCubicMetres">Material above the horizontal elevation (Z - elevation > 0) inside the
/// intersection, always a non-negative value, cubic metres, from the cloud triangulation.</param>
/// <param name="NetCubicMetres">Algebraic cut minus fill from the same cloud at the same elevation. May
/// be zero or negative.</param>
public sealed record VolumeScalarResult(
    double ProjectedAreaSquareMetres,
    double CoveredAreaSquareMetres,
    double CoverageRatio,
    double CutCubicMetres,
    double FillCubicMetres,
    double NetCubicMetres);
