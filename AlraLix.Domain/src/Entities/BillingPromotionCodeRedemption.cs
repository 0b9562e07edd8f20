/*
 * Records one organization's use of a promotion code. It links the code, the organization, an
 * optional user and an optional checkout attempt, and holds a status and the reserve, expiry,
 * redeem and release times.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class BillingPromotionCodeRedemption
{
    public Guid Id { get; set; }
    public Guid BillingPromotionCodeId { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid? UserId { get; set; }
    public Guid? StripeCheckoutAttemptId { get; set; }
    public BillingPromotionCodeRedemptionStatus Status { get; set; }
    /// <summary>
    /// The reservation time and its expiry are always set, while RedeemedAtUtc and ReleasedAtUtc
    /// are nullable and empty on a new instance.
    /// </summary>
    public DateTime ReservedAtUtc { get; set; }
    public DateTime ReservationExpiresAtUtc { get; set; }
    public DateTime? RedeemedAtUtc { get; set; }
    public DateTime? ReleasedAtUtc { get; set; }
    public string? StripeSubscriptionId { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }

    public BillingPromotionCode PromotionCode { get; set; } = null!;
    public Organization Organization { get; set; } = null!;
    public User? User { get; set; }
    public StripeCheckoutAttempt? CheckoutAttempt { get; set; }
}
