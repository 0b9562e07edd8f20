/*
 * Holds one promotion code's stored state: a hash and a short hint of the code, its kind and
 * status, and the plan it applies to. It can also carry optional trial days or a percentage off
 * for some number of months, a recipient and a redeem-by deadline, and a redemption cap and count.
 * It keeps links to the users who created or revoked it and to its redemption rows.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class BillingPromotionCode
{
    public Guid Id { get; set; }
    public string CodeHash { get; set; } = string.Empty;
    public string CodeHint { get; set; } = string.Empty;
    public BillingPromotionCodeKind Kind { get; set; }
    public BillingPromotionCodeStatus Status { get; set; }

    public bool IsSuggested { get; set; }
    public string? SuggestedCode { get; set; }
    public string PlanKey { get; set; } = string.Empty;

    public int? TrialPeriodDays { get; set; }
    public decimal? PercentOff { get; set; }
    public int? DiscountDurationMonths { get; set; }

    public string? RecipientLabel { get; set; }
    public Guid? RecipientUserId { get; set; }
    public DateTime? RedeemByUtc { get; set; }

    public int? MaxRedemptions { get; set; }
    /// <summary>
    /// MaxRedemptions is nullable, but RedemptionCount always holds a number and starts at 0 on a
    /// new instance.
    /// </summary>
    public int RedemptionCount { get; set; }

    public string? StripeCouponId { get; set; }
    public string? StripePromotionCodeId { get; set; }
    public Guid? RevokedByUserId { get; set; }
    public DateTime? RevokedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }

    public User? RecipientUser { get; set; }
    /// <summary>
    /// null! only silences nullable warnings, so CreatedByUser reads as null on a new instance
    /// until it is assigned.
    /// </summary>
    public User CreatedByUser { get; set; } = null!;
    public User? RevokedByUser { get; set; }
    /// <summary>
    /// Starts as an empty list, so a new instance has a non-null collection to add redemptions to.
    /// </summary>
    public ICollection<BillingPromotionCodeRedemption> Redemptions { get; set; } =
        new List<BillingPromotionCodeRedemption>();
}
