/*
 * An empty domain model class with no members declared.
 */
namespace AlraLix.Domain.Models;

public sealed class SpatialAnnotationListFilter
{
}
