/*
 * States of an organization entitlement transition: pending, applied, canceled, replaced or
 * conflicted.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationEntitlementTransitionStatus
{
    Pending,
    Applied,
    Canceled,
    Replaced,
    Conflicted,
}
