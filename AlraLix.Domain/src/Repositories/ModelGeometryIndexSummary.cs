/*
 * An empty repository model class; it declares no properties or methods.
 */
namespace AlraLix.Domain.Repositories;

public sealed class ModelGeometryIndexSummary
{
}
