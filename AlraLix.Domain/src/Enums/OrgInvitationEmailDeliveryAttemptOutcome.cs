/*
 * Outcomes of one invitation email delivery attempt; Sent is zero, the default.
 */
namespace AlraLix.Domain.Enums;

public enum OrgInvitationEmailDeliveryAttemptOutcome
{
    Sent = 0,
    Failed = 1,
    Cancelled = 2,
}
