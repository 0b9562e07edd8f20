/*
 * Invitation email outbox states; Failed (3) and DeadLettered (4) are separate values.
 */
namespace AlraLix.Domain.Enums;

public enum OrgInvitationEmailOutboxStatus
{
    Pending = 0,
    Sending = 1,
    Sent = 2,
    Failed = 3,
    DeadLettered = 4,
    Cancelled = 5,
}
