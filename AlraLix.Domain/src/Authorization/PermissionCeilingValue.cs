/*
 * Ceiling values: Unavailable, Allow, Read, or Write.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionCeilingValue
{
    Unavailable,
    Allow,
    Read,
    Write,
}
