/*
 * Kinds of change an organization entitlement transition can make.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationEntitlementTransitionKind
{
    VersionChange,
    Suspend,
    Resume,
    Activate,
    ExpiryChange,
}
