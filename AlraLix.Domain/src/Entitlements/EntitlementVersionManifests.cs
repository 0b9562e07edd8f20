/*
 * Builds published entitlement version policies for two products from embedded tables checked
 * against EntitlementPolicyCatalog.Current. Each BuildPolicy confirms that the embedded key sets
 * exactly match the catalog's, fills an EntitlementVersionDraftPolicy with permission ceilings and
 * operational limits, then calls Publish. Pro derives its ceilings from the catalog, so it checks
 * only the operational-limit keys. Free lists every ceiling, so it checks both key sets before the
 * draft is created.
 */
using System.Collections.ObjectModel;
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entitlements;

/// <summary>PixAtlas Pro entitlement version policy.</summary>
public static class PixAtlasProEntitlementManifest
{
    /// <summary>
    /// Fixed identifier of this product's initial published version.
    /// </summary>
    public static readonly Guid InitialVersionId = Guid.Parse("f16505fb-1d1a-4e62-a29f-a578a3845442");

    // Exactly 500 GiB = 500 * 1024^3.
    public const long DefaultDocumentStorageBytes = 500L * 1024L * 1024L * 1024L;

    /// <summary>
    /// Uses an ordinal key comparer; BuildPolicy requires these keys to equal the catalog's
    /// operational-limit keys exactly, so adding a limit to the catalog without adding it here
    /// makes BuildPolicy throw.
    /// </summary>
    public static IReadOnlyDictionary<string, OperationalLimitValue> OperationalLimits { get; } =
        new ReadOnlyDictionary<string, OperationalLimitValue>(new Dictionary<string, OperationalLimitValue>(StringComparer.Ordinal)
        {
            ["DefaultBundleStorageBytes"] = OperationalLimitValue.Unlimited,
            ["DefaultDocumentStorageBytes"] = OperationalLimitValue.Finite(DefaultDocumentStorageBytes),
            ["JobsPerOrganizationLifetime"] = OperationalLimitValue.Unlimited,
            ["JobsPerUtcMonth"] = OperationalLimitValue.Finite(10),
            ["MaxClustersPerOrganization"] = OperationalLimitValue.Unlimited,
            ["MaxLocationsPerOrganization"] = OperationalLimitValue.Unlimited,
            ["MaxMembersPerOrganization"] = OperationalLimitValue.Finite(10)
        });

    public static PublishedEntitlementVersionPolicy BuildPolicy()
    {
        var catalog  = EntitlementPolicyCatalog.Current;
        var draft    = new EntitlementVersionDraftPolicy(catalog);

        // Capabilities that are not entitlement-controllable get no ceiling; each one that is
        // controllable takes the last entry of its ValidCeilingValues unless it is the
        // special-cased key.
        foreach (var capability in catalog.PermissionCapabilities.Capabilities.Where(item => item.EntitlementControllable))
        {
            // PixAtlas Pro keeps PAT use unavailable; every other entitlement-controllable
            // capability reaches its catalog maximum ceiling value.
            draft.SetPermissionCeiling(capability.Key,
                capability.Key == "PersonalAccessTokensUse"
                    ? PermissionCeilingValue.Unavailable
                    : capability.ValidCeilingValues[^1]);
        }

        // Both key lists are sorted ordinally before comparison, so either a missing or an extra
        // key fails; no such check runs for ceilings because the loop above reads them from the
        // catalog itself.
        if (!OperationalLimits.Keys.OrderBy(item => item, StringComparer.Ordinal).SequenceEqual(
                catalog.OperationalLimits.Descriptors.Select(item => item.Key).OrderBy(item => item, StringComparer.Ordinal),
                StringComparer.Ordinal))
        {
            throw new InvalidOperationException("The embedded PixAtlas Pro manifest no longer exactly covers the operational-limit catalog.");
        }

        // Limits are set only after every ceiling has been applied and the key check has passed.
        foreach (var (key, value) in OperationalLimits)
        {
            draft.SetOperationalLimit(key, value);
        }

        return draft.Publish();
    }
}

/// <summary>PixAtlas Free entitlement version policy.</summary>
public static class PixAtlasFreeEntitlementManifest
{
    /// <summary>
    /// Fixed identifier of this product's initial published version.
    /// </summary>
    public static readonly Guid InitialVersionId = Guid.Parse("6d01a94d-1587-4dff-965e-b5121c4a3d81");

    /// <summary>
    /// Must list exactly the catalog's entitlement-controllable capability keys, no more and no
    /// fewer; BuildPolicy enforces this before any ceiling is set.
    /// </summary>
    public static IReadOnlyDictionary<string, PermissionCeilingValue> PermissionCeilings { get; } =
        new ReadOnlyDictionary<string, PermissionCeilingValue>(new Dictionary<string, PermissionCeilingValue>(StringComparer.Ordinal)
        {
            ["ClusterCreate"] = PermissionCeilingValue.Allow,
            ["ClusterDelete"] = PermissionCeilingValue.Allow,
            ["ClusterDocuments"] = PermissionCeilingValue.Unavailable,
            ["ClusterUpdate"] = PermissionCeilingValue.Allow,
            ["ClusterView"] = PermissionCeilingValue.Write,
            ["ContactsRead"] = PermissionCeilingValue.Allow,
            ["ContactsWrite"] = PermissionCeilingValue.Allow,
            ["ExternalShareLinksCreate"] = PermissionCeilingValue.Allow,
            ["ExternalShareLinksManage"] = PermissionCeilingValue.Allow,
            ["IntegratedChatUse"] = PermissionCeilingValue.Unavailable,
            ["JobsEnqueue"] = PermissionCeilingValue.Allow,
            ["JobsManage"] = PermissionCeilingValue.Allow,
            ["JobsView"] = PermissionCeilingValue.Allow,
            ["LocationBundles"] = PermissionCeilingValue.Write,
            ["LocationCreate"] = PermissionCeilingValue.Allow,
            ["LocationDelete"] = PermissionCeilingValue.Allow,
            ["LocationDocuments"] = PermissionCeilingValue.Unavailable,
            ["LocationUpdate"] = PermissionCeilingValue.Allow,
            ["LocationView"] = PermissionCeilingValue.Write,
            ["OrganizationBrandingRead"] = PermissionCeilingValue.Allow,
            ["OrganizationBrandingWrite"] = PermissionCeilingValue.Allow,
            ["OrganizationDocuments"] = PermissionCeilingValue.Write,
            ["OrganizationMembersInvite"] = PermissionCeilingValue.Allow,
            ["OrganizationSettingsRead"] = PermissionCeilingValue.Allow,
            ["OrganizationSettingsWrite"] = PermissionCeilingValue.Allow,
            ["OrganizationView"] = PermissionCeilingValue.Allow,
            ["PersonalAccessTokensUse"] = PermissionCeilingValue.Unavailable,
            ["PipelineScriptsExecute"] = PermissionCeilingValue.Allow,
            ["PipelineScriptsRead"] = PermissionCeilingValue.Allow,
            ["ReportTemplatesManage"] = PermissionCeilingValue.Allow,
            ["ReportsRead"] = PermissionCeilingValue.Allow,
            ["ReportsWrite"] = PermissionCeilingValue.Allow,
            ["WhiteboardsManage"] = PermissionCeilingValue.Unavailable,
            ["WhiteboardsRead"] = PermissionCeilingValue.Unavailable,
            ["WhiteboardsWrite"] = PermissionCeilingValue.Unavailable
        });

    /// <summary>
    /// The storage values are whole GiB counts: 53,687,091,200 = 50 × 1,073,741,824 bytes, and
    /// 10,737,418,240 = 10 × 1,073,741,824 bytes.
    /// </summary>
    public static IReadOnlyDictionary<string, OperationalLimitValue> OperationalLimits { get; } =
        new ReadOnlyDictionary<string, OperationalLimitValue>(new Dictionary<string, OperationalLimitValue>(StringComparer.Ordinal)
        {
            ["DefaultBundleStorageBytes"] = OperationalLimitValue.Finite(53_687_091_200),
            ["DefaultDocumentStorageBytes"] = OperationalLimitValue.Finite(10_737_418_240),
            ["JobsPerOrganizationLifetime"] = OperationalLimitValue.Finite(5),
            ["JobsPerUtcMonth"] = OperationalLimitValue.Unlimited,
            ["MaxClustersPerOrganization"] = OperationalLimitValue.Finite(1),
            ["MaxLocationsPerOrganization"] = OperationalLimitValue.Finite(1),
            ["MaxMembersPerOrganization"] = OperationalLimitValue.Finite(3)
        });

    public static PublishedEntitlementVersionPolicy BuildPolicy()
    {
        var catalog = EntitlementPolicyCatalog.Current;
        // Sorted ordinally so it lines up with the sorted keys of PermissionCeilings in the
        // comparison below.
        var expectedCapabilities = catalog.PermissionCapabilities.Capabilities
            .Where(item => item.EntitlementControllable).Select(item => item.Key).OrderBy(item => item, StringComparer.Ordinal).ToArray();
        // Both checks run before the draft exists, so a mismatch in either table throws before
        // anything is set.
        if (!PermissionCeilings.Keys.OrderBy(item => item, StringComparer.Ordinal).SequenceEqual(expectedCapabilities, StringComparer.Ordinal)
            || !OperationalLimits.Keys.OrderBy(item => item, StringComparer.Ordinal).SequenceEqual(
                catalog.OperationalLimits.Descriptors.Select(item => item.Key).OrderBy(item => item, StringComparer.Ordinal), StringComparer.Ordinal))
        {
            throw new InvalidOperationException("The embedded PixAtlas Free manifest no longer exactly covers the entitlement catalog.");
        }

        var draft = new EntitlementVersionDraftPolicy(catalog);
        foreach (var (capability, value) in PermissionCeilings)
        {
            draft.SetPermissionCeiling(capability, value);
        }

        foreach (var (key, value) in OperationalLimits)
        {
            draft.SetOperationalLimit(key, value);
        }

        return draft.Publish();
    }
}
