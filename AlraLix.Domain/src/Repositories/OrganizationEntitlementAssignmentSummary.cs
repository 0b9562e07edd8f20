/*
 * Flat row linking an organization to an entitlement definition's display name and version number.
 */
namespace AlraLix.Domain.Repositories;

public sealed record OrganizationEntitlementAssignmentSummary(
    Guid OrganizationId,
    Guid DefinitionId,
    string DefinitionDisplayName,
    int VersionNumber);
