/*
 * Picks one winning permission contribution by rank and holds the fixed lists of administrative
 * and billing capability keys, all matched with ordinal, case-sensitive comparison. Validate ties
 * the administrative list to the capability descriptors so the two cannot drift apart.
 */
namespace AlraLix.Domain.Authorization;

using System.Collections.Frozen;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

/// <summary>
/// Deterministically reduces active permission contributions to the single highest-ranked origin.
/// Inputs must be enabled contributions.
/// </summary>
public static class PermissionAssignmentOriginReducer
{
    /// <summary>
    /// Keeps the first contribution with the strictly highest rank from the descriptor, so on ties
    /// the earlier item in the sequence wins. An empty sequence yields null. So does one whose
    /// ranks are all -1 or lower, since selectedRank starts at -1.
    /// </summary>
    public static PermissionAssignmentValue? Reduce(
        PermissionCapabilityDescriptor descriptor,
        IEnumerable<PermissionAssignmentValue> activeContributions)
    {
        ArgumentNullException.ThrowIfNull(descriptor);
        ArgumentNullException.ThrowIfNull(activeContributions);

        PermissionAssignmentValue? selected = null;
        var selectedRank = -1;
        foreach (var contribution in activeContributions)
        {
            var rank = descriptor.GetAdditiveRank(contribution);
            if (rank > selectedRank)
            {
                selected = contribution;
                selectedRank = rank;
            }
        }

        return selected;
    }
}

public static class AdministrativePermissionCapabilities
{
    public static FrozenSet<string> Reviewed { get; } =
        new[]
        {
            "OrganizationMembersInvite",
            "OrganizationMembersRemove",
            "OrganizationGroupsView",
            "OrganizationGroupsManage",
            "OrganizationGroupMembershipsManage",
            "ManageOrganizationPermissions",
            "ManageResourcePermissions",
            "DelegatePermissionManagement",
            "PermissionAuditLogView",
            "OrganizationEntitlementsView",
            "OrganizationUsageView",
            "OrganizationBillingView",
            "OrganizationPaymentMethodsManage",
            "OrganizationSubscriptionManage"
        }.ToFrozenSet(StringComparer.Ordinal);

    public static bool Contains(string capabilityKey)
    {
        return Reviewed.Contains(capabilityKey);
    }

    /// <summary>
    /// Sorts both key lists ordinally and compares them as sequences, so order is ignored. A
    /// descriptor key that is repeated, missing, or absent from Reviewed throws.
    /// </summary>
    internal static void Validate(IReadOnlyCollection<PermissionCapabilityDescriptor> descriptors)
    {
        var actual = descriptors.Where(item => item.IsAdministrative).Select(item => item.Key)
            .OrderBy(item => item, StringComparer.Ordinal).ToArray();
        var expected = Reviewed.OrderBy(item => item, StringComparer.Ordinal).ToArray();
        if (!actual.SequenceEqual(expected, StringComparer.Ordinal))
        {
            throw new InvalidOperationException(
                "The capability catalog administrative metadata does not match the reviewed administrative set.");
        }
    }
}

public static class OrganizationBillingPermissionCapabilities
{
    /// <summary>
    /// All three billing keys also appear in Reviewed, so each is an administrative capability as
    /// well.
    /// </summary>
    public static FrozenSet<string> All { get; } = new[]
    {
        "OrganizationBillingView",
        "OrganizationPaymentMethodsManage",
        "OrganizationSubscriptionManage"
    }.ToFrozenSet(StringComparer.Ordinal);

    public static bool Contains(string capabilityKey)
    {
        return All.Contains(capabilityKey);
    }
}
