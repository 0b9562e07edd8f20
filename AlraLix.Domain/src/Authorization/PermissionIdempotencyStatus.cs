/*
 * States of a permission idempotency record: in progress, completed, failed.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionIdempotencyStatus
{
    InProgress,
    Completed,
    Failed,
}
