/*
 * Lifecycle states of an organization invitation; Pending (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum OrgInvitationLifecycleState
{
    Pending = 0,
    Accepted = 1,
    Revoked = 2,
    Expired = 3,
    Superseded = 4,
}
