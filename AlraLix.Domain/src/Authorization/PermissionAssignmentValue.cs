/*
 * Values a permission assignment can hold: None, Allow, Read, or Write.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAssignmentValue
{
    None,
    Allow,
    Read,
    Write,
}
