/*
 * Shared coordinate checks for spatial location requests, producing one validation result for each
 * bad value.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Spatial;

internal static class SpatialLocationRequestValidation
{
    /// <summary>
    /// Null inputs are skipped. Latitude must lie in [-90, 90], longitude in [-180, 180], and
    /// altitude only needs to be finite. For example, latitude 91 yields one latitude error, and a
    /// call with all three null yields none.
    /// </summary>
    public static IEnumerable<ValidationResult> ValidateCoordinates(
        double? latitude,
        double? longitude,
        double? altitude)
    {
        // The IsFinite test is needed because comparisons with NaN are false, so NaN would pass
        // the range checks alone. The member names reported come from UpdateSpatialLocationRequest
        // whichever request calls this.
        if (latitude.HasValue && (!double.IsFinite(latitude.Value) || latitude.Value < -90 || latitude.Value > 90))
            yield return new ValidationResult("Latitude must be between -90 and 90.", new[] { nameof(UpdateSpatialLocationRequest.Latitude) });

        if (longitude.HasValue && (!double.IsFinite(longitude.Value) || longitude.Value < -180 || longitude.Value > 180))
            yield return new ValidationResult("Longitude must be between -180 and 180.", new[] { nameof(UpdateSpatialLocationRequest.Longitude) });

        if (altitude.HasValue && !double.IsFinite(altitude.Value))
            yield return new ValidationResult("Altitude must be a finite number.", new[] { nameof(UpdateSpatialLocationRequest.Altitude) });
    }
}
