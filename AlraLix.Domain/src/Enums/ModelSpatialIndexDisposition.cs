/*
 * Outcomes for a model's spatial index; Ready is zero, the default value.
 */
namespace AlraLix.Domain.Enums;

public enum ModelSpatialIndexDisposition
{
    Ready = 0,
    Partial = 1,
    Unsupported = 2,
    MetadataUnavailable = 3,
    GeoreferenceUnavailable = 4,
    SourceUnavailable = 5,
}
