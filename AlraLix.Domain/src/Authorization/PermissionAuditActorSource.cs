/*
 * Who acted in a permission audit entry: user, system, migration, or external link.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAuditActorSource
{
    User,
    System,
    Migration,
    ExternalLink,
}
