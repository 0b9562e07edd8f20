/*
 * States of a permission migration, from Pending through Ready or Blocked to Completed or Failed.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionMigrationStatus
{
    Pending,
    Running,
    Ready,
    Blocked,
    Failed,
    Completed,
}
