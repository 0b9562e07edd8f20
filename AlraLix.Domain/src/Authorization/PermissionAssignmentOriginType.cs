/*
 * Records how a permission assignment originated, such as manually or by invitation.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAssignmentOriginType
{
    Manual,
    SharedResourceWorkflow,
    Migration,
    Invitation,
}
