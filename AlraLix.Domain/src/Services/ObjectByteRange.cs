/*
 * An empty service model class; it declares no properties or methods.
 */
namespace AlraLix.Domain.Services;

public sealed class ObjectByteRange
{
}
