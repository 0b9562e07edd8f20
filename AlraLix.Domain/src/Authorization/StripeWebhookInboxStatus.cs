/*
 * Processing states of a received Stripe webhook in the inbox.
 */
namespace AlraLix.Domain.Authorization;

public enum StripeWebhookInboxStatus
{
    Pending,
    Processing,
    Processed,
    RetryScheduled,
    Failed,
    Ignored,
}
