/*
 * Kinds of reconciliation work for permission-managed folders.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionManagedFolderReconciliationKind
{
    Materialize,
    Rename,
    Unlock,
    Repair,
    PropagateLibrary,
}
