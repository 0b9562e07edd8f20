/*
 * How an organization storage limit is set: inherited default, finite, or unlimited.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStorageLimitOverrideMode
{
    InheritEntitlementDefault,
    Finite,
    Unlimited,
}
