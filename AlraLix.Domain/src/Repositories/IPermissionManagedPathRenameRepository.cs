/*
 * Declares a path rename contract for a permission assignment's managed path. Preflight and plan
 * both take the organization, the assignment and the target path, each returning its own result
 * type. Execution takes a single execution object and returns an execution result.
 */
namespace AlraLix.Domain.Repositories;

public interface IPermissionManagedPathRenameRepository
{
    Task<PermissionManagedPathRenamePreflight> PreflightAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        string targetPath,
        CancellationToken cancellationToken = default);

    Task<PermissionManagedPathRenamePlan> PlanAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        string targetPath,
        CancellationToken cancellationToken = default);

    Task<PermissionManagedPathRenameExecutionResult> ExecuteAsync(
        PermissionManagedPathRenameExecution execution,
        CancellationToken cancellationToken = default);
}
