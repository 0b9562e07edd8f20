/*
 * Mirrors one Stripe subscription for an organization. It is linked to the organization's Stripe
 * customer record and, optionally, to a price binding and an entitlement version. It stores the
 * status, trial, period-end and cancellation dates, whether a reusable payment method exists, the
 * effective unit amount, reconciliation and audit times, and the discounts on the subscription.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStripeSubscription
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }
    public Organization Organization { get; set; } = null!;

    public Guid OrganizationStripeCustomerId { get; set; }
    public OrganizationStripeCustomer Customer { get; set; } = null!;

    public Guid? StripePriceEntitlementBindingId { get; set; }
    public StripePriceEntitlementBinding? PriceBinding { get; set; }

    public Guid? EntitlementVersionId { get; set; }
    public EntitlementVersion? EntitlementVersion { get; set; }

    public string StripeSubscriptionId { get; set; } = string.Empty;
    /// <summary>
    /// IsCurrent defaults to true, so a newly built instance counts as current unless it is set
    /// otherwise.
    /// </summary>
    public bool IsCurrent { get; set; } = true;
    public OrganizationStripeSubscriptionStatus Status { get; set; }
    public bool HasReusablePaymentMethod { get; set; }
    public bool CancelAtPeriodEnd { get; set; }
    public DateTime? TrialEndsAtUtc { get; set; }
    public DateTime? CurrentPeriodEndsAtUtc { get; set; }
    public DateTime? CanceledAtUtc { get; set; }
    /// <summary>
    /// The amount is in minor currency units; for example, 1999 means 19.99 in a currency with two
    /// decimals. Null leaves the amount unset.
    /// </summary>
    public long? EffectiveUnitAmountMinor { get; set; }
    public DateTime LastReconciledAtUtc { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }

    public ICollection<OrganizationStripeSubscriptionDiscount> Discounts { get; set; } =
        new List<OrganizationStripeSubscriptionDiscount>();
}
