/*
 * Stores one Stripe discount on a subscription: its Stripe discount and coupon ids, an optional
 * name, a percentage or a minor-unit amount off with its currency, the duration kind and an
 * optional end time.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStripeSubscriptionDiscount
{
    public Guid Id { get; set; }
    public Guid OrganizationStripeSubscriptionId { get; set; }
    public string StripeDiscountId { get; set; } = string.Empty;
    public string StripeCouponId { get; set; } = string.Empty;
    public string? Name { get; set; }
    public decimal? PercentOff { get; set; }
    /// <summary>
    /// Given in the currency's smallest unit; for example, 500 is 5.00 in a currency with two
    /// decimals.
    /// </summary>
    public long? AmountOffMinor { get; set; }
    public string? Currency { get; set; }
    public OrganizationStripeDiscountDuration Duration { get; set; }
    public DateTime? EndsAtUtc { get; set; }

    public OrganizationStripeSubscription Subscription { get; set; } = null!;
}
