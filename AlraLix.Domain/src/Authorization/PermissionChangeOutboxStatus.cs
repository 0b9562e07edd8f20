/*
 * Publication states of a permission change outbox item.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionChangeOutboxStatus
{
    Pending,
    Publishing,
    Published,
    Failed,
}
