/*
 * Lists promotion code kinds, code statuses and redemption states for billing promotions.
 */
namespace AlraLix.Domain.Authorization;

public enum BillingPromotionCodeKind
{
    TrialDuration,
    Percentage,
}

public enum BillingPromotionCodeStatus
{
    Active,
    Revoked,
}

public enum BillingPromotionCodeRedemptionStatus
{
    Reserved,
    Redeemed,
    Released,
}
