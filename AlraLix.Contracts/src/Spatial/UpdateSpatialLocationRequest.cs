/*
 * Partial update for a spatial location's name, description, address and coordinates, with
 * built-in validation of the values it carries.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Spatial;

public class UpdateSpatialLocationRequest : IValidatableObject
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? Address { get; set; }
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
    public double? Altitude { get; set; }

    /// <summary>
    /// A null name passes, but a name that is present and blank, such as "  ", yields an error. All
    /// coordinate results from the shared validator are then passed through after any name error.
    /// </summary>
    public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        if (Name is not null && string.IsNullOrWhiteSpace(Name))
            yield return new ValidationResult("Location name cannot be empty.", new[] { nameof(Name) });

        foreach (var validationResult in SpatialLocationRequestValidation.ValidateCoordinates(Latitude, Longitude, Altitude))
            yield return validationResult;
    }
}
