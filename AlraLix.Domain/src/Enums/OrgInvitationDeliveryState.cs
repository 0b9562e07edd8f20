/*
 * Delivery states of an organization invitation, from Queued (0) through Failed (3).
 */
namespace AlraLix.Domain.Enums;

public enum OrgInvitationDeliveryState
{
    Queued = 0,
    Sending = 1,
    Sent = 2,
    Failed = 3,
}
