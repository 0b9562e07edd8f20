/*
 * Whether a permission audit entry discloses the resource or keeps it opaque.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAuditResourceDisclosure
{
    Opaque,
    Known,
}
