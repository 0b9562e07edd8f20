/*
 * Stripe discount durations: applied once, repeating, or forever.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStripeDiscountDuration
{
    Once,
    Repeating,
    Forever,
}
