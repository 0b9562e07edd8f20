/*
 * Describes one fixed descriptor for an active member's organization shell: it exposes three field
 * names, no protected organization information, and needs no organization-view permission.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed record OrganizationMembershipShellDescriptor(
    IReadOnlyList<string> ExposedFields,
    bool ExposesProtectedOrganizationInformation,
    bool OrganizationViewRequiredForShell,
    bool OrganizationViewIsParentGateForLowerScopes);

public static class OrganizationMembershipShellSemantics
{
    /// <summary>
    /// The field list is wrapped read-only, so callers of this shared instance cannot change it.
    /// </summary>
    public static OrganizationMembershipShellDescriptor ActiveMember { get; } = new(
        new ReadOnlyCollection<string>(["OrganizationId", "OrganizationName", "CallerMembership"]),
        ExposesProtectedOrganizationInformation: false,
        OrganizationViewRequiredForShell: false,
        OrganizationViewIsParentGateForLowerScopes: false);
}
