/*
 * Outcomes recorded for a permission audit entry: succeeded, denied, conflicted, failed.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAuditResult
{
    Succeeded,
    Denied,
    Conflicted,
    Failed,
}
