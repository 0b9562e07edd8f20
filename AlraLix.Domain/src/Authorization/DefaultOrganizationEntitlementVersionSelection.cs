/*
 * Holds one exact published entitlement version reference as an organization's default, rejecting
 * null so Version is always set.
 */
using AlraLix.Domain;
using AlraLix.Domain.Entitlements;

namespace AlraLix.Domain.Authorization;

public sealed record DefaultOrganizationEntitlementVersionSelection
{
    public DefaultOrganizationEntitlementVersionSelection(ExactPublishedEntitlementVersionReference version)
    {
        Version = version ?? throw new ArgumentNullException(nameof(version));
    }

    public ExactPublishedEntitlementVersionReference Version { get; }
}
