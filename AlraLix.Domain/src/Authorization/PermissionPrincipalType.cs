/*
 * Principals that can hold permissions: a user or a group.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionPrincipalType
{
    User,
    Group,
}
