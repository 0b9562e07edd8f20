/*
 * Subscription statuses tracked for an organization's Stripe subscription.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStripeSubscriptionStatus
{
    Incomplete,
    IncompleteExpired,
    Trialing,
    Active,
    PastDue,
    Canceled,
    Unpaid,
    Paused,
}
