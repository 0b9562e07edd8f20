/*
 * Run states of a permission-managed folder reconciliation.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionManagedFolderReconciliationStatus
{
    Pending,
    Running,
    Succeeded,
    Failed,
}
