/*
 * Records where an organization's entitlement pin came from, such as the creation default or
 * migration.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationEntitlementPinSource
{
    OrganizationCreationDefault,
    PlatformAdministrator,
    ProductionMigration,
    StripeSubscription,
}
