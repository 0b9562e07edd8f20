/*
 * Data shapes for organization billing: status and overview readouts, selectable plans, promotion
 * suggestions and previews, checkout and plan-change requests, billing contact updates, checkout
 * abandonment and Stripe price bindings. Money is held as whole minor currency units in long
 * fields next to a currency string. Updates that can race carry an expected concurrency version
 * that a caller copies from a value it last read, such as BillingEmailConcurrencyVersion or
 * OrganizationBillingContactDto.ConcurrencyVersion. No type here holds logic or validation
 * attributes.
 */
namespace AlraLix.Contracts.Billing;

public sealed class OrganizationBillingStatusDto
{
    public Guid OrganizationId { get; set; }
    /// <summary>
    /// These flags and the nullable subscription and period fields are independent, and no field
    /// here depends on another.
    /// </summary>
    public bool StripeEnabled { get; set; }
    public bool HasCustomer { get; set; }
    public string? BillingEmail { get; set; }
    public long? BillingEmailConcurrencyVersion { get; set; }
    public string? SubscriptionStatus { get; set; }
    public string? PlanKey { get; set; }
    public Guid? EntitlementVersionId { get; set; }
    public string ActivationState { get; set; } = string.Empty;
    public string ActivationSource { get; set; } = string.Empty;
    public bool? HasReusablePaymentMethod { get; set; }
    public bool? CancelAtPeriodEnd { get; set; }
    public DateTime? TrialEndsAtUtc { get; set; }
    public DateTime? CurrentPeriodEndsAtUtc { get; set; }
    /// <summary>
    /// In minor units, 1999 in a two-decimal currency reads as 19.99, and null means no effective
    /// amount was given.
    /// </summary>
    public long? EffectiveUnitAmountMinor { get; set; }
    /// <summary>
    /// The [] initializer gives an empty list, so readers see null only if a caller assigns it.
    /// </summary>
    public IReadOnlyList<OrganizationBillingDiscountDto> Discounts { get; set; } = [];
}

public sealed class OrganizationBillingDiscountDto
{
    public string Duration { get; set; } = string.Empty;
    public string? Name { get; set; }
    /// <summary>
    /// PercentOff and AmountOffMinor are both nullable, and nothing here requires exactly one of
    /// them to be set.
    /// </summary>
    public decimal? PercentOff { get; set; }
    public long? AmountOffMinor { get; set; }
    public string? Currency { get; set; }
    public DateTime? EndsAtUtc { get; set; }
}

public sealed class OrganizationBillingPlanDto
{
    public string Key { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
    public long UnitAmountMinor { get; set; }
    /// <summary>
    /// Interval and count combine, so for example an interval of "month" with a count of 3
    /// describes one charge every three months.
    /// </summary>
    public string RecurringInterval { get; set; } = string.Empty;
    public int RecurringIntervalCount { get; set; }
    public int TrialMonths { get; set; }
    public Guid EntitlementVersionId { get; set; }
}

public sealed class OrganizationBillingOverviewDto
{
    public OrganizationBillingStatusDto Status { get; set; } = new();
    /// <summary>
    /// Null when nothing is suggested, and the checkout and plan-change requests accept both a
    /// free-text PromotionCode and a Guid SuggestedPromotionCodeId.
    /// </summary>
    public OrganizationBillingPromotionSuggestionDto? SuggestedPromotionCode { get; set; }
    public IReadOnlyList<OrganizationBillingPlanDto> SelectablePlans { get; set; } = [];
}

public sealed class OrganizationBillingPromotionSuggestionDto
{
    public Guid PromotionCodeId { get; set; }
    public string Code { get; set; } = string.Empty;
    public string PlanKey { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
    public int? TrialPeriodDays { get; set; }
    public decimal? PercentOff { get; set; }
    public int? DiscountDurationMonths { get; set; }
    public long UnitAmountMinor { get; set; }
    /// <summary>
    /// Nullable beside the non-null UnitAmountMinor, so for example a base of 2000 with PercentOff
    /// 25 could be reported as 1500, though no code here computes it.
    /// </summary>
    public long? EffectiveUnitAmountMinor { get; set; }
}

public sealed class CreateOrganizationCheckoutRequest
{
    public string PlanKey { get; set; } = string.Empty;
    /// <summary>
    /// Only checkout creation carries an idempotency key, and it defaults to empty with no
    /// attribute requiring a value.
    /// </summary>
    public string IdempotencyKey { get; set; } = string.Empty;
    public string? PromotionCode { get; set; }
    public Guid? SuggestedPromotionCodeId { get; set; }
}

public sealed class CreateOrganizationPlanChangeRequest
{
    public string PlanKey { get; set; } = string.Empty;
    public string? PromotionCode { get; set; }
    public Guid? SuggestedPromotionCodeId { get; set; }
}

public sealed class PreviewOrganizationBillingPromotionRequest
{
    public string PromotionCode { get; set; } = string.Empty;
}

public sealed class OrganizationBillingPromotionPreviewDto
{
    public string PlanKey { get; set; } = string.Empty;
    public string Kind { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
    public int? TrialPeriodDays { get; set; }
    public decimal? PercentOff { get; set; }
    public int? DiscountDurationMonths { get; set; }
    public long UnitAmountMinor { get; set; }
    public long? EffectiveUnitAmountMinor { get; set; }
}

public sealed class UpdateOrganizationBillingContactRequest
{
    public string BillingEmail { get; set; } = string.Empty;
    /// <summary>
    /// Copied by the caller from the ConcurrencyVersion it last read.
    /// </summary>
    public long ExpectedConcurrencyVersion { get; set; }
}

public sealed class OrganizationBillingContactDto
{
    public long ConcurrencyVersion { get; set; }
    public string BillingEmail { get; set; } = string.Empty;
}

public sealed class AbandonOrganizationCheckoutRequest
{
    public string SessionId { get; set; } = string.Empty;
}

public sealed class OrganizationCheckoutAbandonmentDto
{
    public string State { get; set; } = string.Empty;
}

public sealed class CreateStripePriceBindingRequest
{
    /// <summary>
    /// A new binding is named by Key, while the replace request names its new binding with
    /// ReplacementKey.
    /// </summary>
    public string Key { get; set; } = string.Empty;
    public Guid EntitlementVersionId { get; set; }
    public string StripePriceId { get; set; } = string.Empty;
    public int TrialMonths { get; set; }
}

public sealed class RetireStripePriceBindingRequest
{
    /// <summary>
    /// The retire and replace requests both carry an expected concurrency version and a free-text
    /// Reason, and neither body names the binding it acts on.
    /// </summary>
    public long ExpectedConcurrencyVersion { get; set; }
    public string Reason { get; set; } = string.Empty;
}

public sealed class ReplaceStripePriceBindingRequest
{
    public string ReplacementKey { get; set; } = string.Empty;
    public Guid EntitlementVersionId { get; set; }
    public string StripePriceId { get; set; } = string.Empty;
    public int TrialMonths { get; set; }
    public long ExpectedConcurrencyVersion { get; set; }
    public string Reason { get; set; } = string.Empty;
}
