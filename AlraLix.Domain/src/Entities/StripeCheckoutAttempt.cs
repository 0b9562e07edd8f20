/*
 * Tracks one Stripe checkout started for an organization against a price binding. It holds the
 * initiating user, optional trial days, an idempotency key, a status, the Stripe session id,
 * timestamps, an optional expiry and the last error code. It can link to one trial claim and one
 * promotion code redemption.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class StripeCheckoutAttempt
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }
    public Organization Organization { get; set; } = null!;

    public Guid StripePriceEntitlementBindingId { get; set; }
    public StripePriceEntitlementBinding PriceBinding { get; set; } = null!;

    public Guid? InitiatingUserId { get; set; }
    public int? TrialPeriodDays { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public StripeCheckoutAttemptStatus Status { get; set; }
    public string? StripeCheckoutSessionId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? ExpiresAtUtc { get; set; }
    public string? LastErrorCode { get; set; }
    public long ConcurrencyVersion { get; set; }

    public OrganizationStripeTrialClaim? TrialClaim { get; set; }
    public BillingPromotionCodeRedemption? PromotionCodeRedemption { get; set; }
}
