/*
 * Billing intervals for recurring Stripe prices.
 */
namespace AlraLix.Domain.Authorization;

public enum StripeRecurringInterval
{
    Day,
    Week,
    Month,
    Year,
}
