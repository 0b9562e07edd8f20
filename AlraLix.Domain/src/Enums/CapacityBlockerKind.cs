/*
 * Reasons compute capacity can be blocked; None is zero, so a default value means no blocker.
 */
namespace AlraLix.Domain.Enums;

public enum CapacityBlockerKind
{
    None = 0,
    TemporarilyUnavailable,
    NoKnownOnPremShape,
    BurstProviderDisabled,
    BurstProviderQuotaLimited,
    BurstProviderBudgetLimited,
    BurstProviderRegionUnavailable,
    ProvisioningTimeout,
    ExceedsPolicyCap,
    ExceedsKnownProviderMax,
    ProviderUnavailable
}
