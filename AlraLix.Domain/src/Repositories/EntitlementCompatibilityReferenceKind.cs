/*
 * Kinds of entitlement compatibility reference; CurrentOrganizationPin (0) is the default.
 */
namespace AlraLix.Domain.Repositories;

public enum EntitlementCompatibilityReferenceKind
{
    CurrentOrganizationPin = 0,
    PendingTransitionTarget = 1,
    OrganizationCreationDefault = 2,
}
