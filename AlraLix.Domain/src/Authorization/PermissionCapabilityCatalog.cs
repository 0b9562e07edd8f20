/*
 * Builds the fixed set of permission capability descriptors and cleanup actions, validates them,
 * and exposes them through a key lookup. The internal definitions class assembles descriptors in
 * four groups using three factory helpers and shared scope and gate arrays. The catalog
 * constructor rejects a blank identity, a non-positive schema version, duplicate keys,
 * dependencies that point at unknown capabilities or invalid minimums, and malformed cleanup
 * actions. It then stores ordinally sorted read-only lists, a key index and a snapshot. The static
 * Current instance is built once from the definitions and also passes
 * AdministrativePermissionCapabilities.Validate.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed class PermissionCapabilityCatalog
{
    /// <summary>
    /// Identity used for the Current catalog; it is trimmed and carried into the snapshot like any
    /// other identity.
    /// </summary>
    public const string CurrentIdentity = "alralix-authorization-semantics";
    /// <summary>
    /// Schema version given to the Current catalog; the constructor accepts any value above zero.
    /// </summary>
    public const int CurrentSchemaVersion = 3;

    /// <summary>
    /// Ordinal, case-sensitive index over Capabilities that backs TryGet and GetRequired. It is
    /// built only after duplicate keys have been rejected, so ToDictionary cannot fail on a
    /// repeated key.
    /// </summary>
    private readonly IReadOnlyDictionary<string, PermissionCapabilityDescriptor> _byKey;

    /// <summary>
    /// Validation runs before any property is assigned except Identity and SchemaVersion, so an
    /// invalid input throws and no partly built catalog escapes. A null cleanupActions argument is
    /// allowed and means there are no cleanup actions.
    /// </summary>
    public PermissionCapabilityCatalog(
        string identity,
        int schemaVersion,
        IEnumerable<PermissionCapabilityDescriptor> descriptors,
        IEnumerable<PermissionCleanupActionDescriptor>? cleanupActions = null)
    {
        // Whitespace-only identities are rejected as well as null and empty ones; accepted
        // identities are stored trimmed.
        if (string.IsNullOrWhiteSpace(identity))
        {
            throw new ArgumentException("Authorization semantics identity is required.", nameof(identity));
        }

        // Zero and negative versions throw; for example, a version of 1 is accepted and 0 is not.
        if (schemaVersion <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(schemaVersion));
        }

        Identity = identity.Trim();
        SchemaVersion = schemaVersion;

        // Materializes the descriptors once so that later checks and sorting do not enumerate the
        // caller's sequence again. A null sequence throws ArgumentNullException, not
        // ArgumentException.
        var ordered = descriptors?.ToArray() ?? throw new ArgumentNullException(nameof(descriptors));
        // Keys are grouped with ordinal comparison, so "JobsView" and "jobsview" count as
        // different keys. Only the first repeated key found is reported.
        var duplicate = ordered
            .GroupBy(static item => item.Key, StringComparer.Ordinal)
            .FirstOrDefault(static group => group.Count() > 1);
        if (duplicate is not null)
        {
            throw new ArgumentException($"Duplicate capability key '{duplicate.Key}'.", nameof(descriptors));
        }

        // Cleanup actions are optional; a missing sequence becomes an empty array and passes
        // validation trivially.
        var actions = (cleanupActions?.ToArray() ?? []);
        // Both validators receive the unsorted arrays. Cleanup action checks need the full set of
        // capability keys, which is why they run against the same descriptor array.
        ValidateCapabilityDependencies(ordered);
        ValidateCleanupActions(ordered, actions);

        // Sorting by ordinal key makes the published order independent of the order Build adds
        // items in. For example, "ClusterView" precedes "ContactsRead" because 'l' sorts before
        // 'o'.
        Capabilities = Array.AsReadOnly(ordered.OrderBy(static item => item.Key, StringComparer.Ordinal).ToArray());
        CleanupActions = Array.AsReadOnly(actions.OrderBy(static item => item.Key, StringComparer.Ordinal).ToArray());
        // Wrapped read-only so callers cannot add or replace descriptors after validation.
        _byKey = new ReadOnlyDictionary<string, PermissionCapabilityDescriptor>(
            Capabilities.ToDictionary(static item => item.Key, StringComparer.Ordinal));
        // The snapshot is built last, from the already sorted lists, so it reflects the same order
        // callers see in Capabilities and CleanupActions.
        Snapshot = AuthorizationSemanticsSnapshot.Create(Identity, SchemaVersion, Capabilities, CleanupActions);
    }

    public string Identity { get; }
    public int SchemaVersion { get; }
    public IReadOnlyList<PermissionCapabilityDescriptor> Capabilities { get; }
    public IReadOnlyList<PermissionCleanupActionDescriptor> CleanupActions { get; }
    public AuthorizationSemanticsSnapshot Snapshot { get; }

    /// <summary>
    /// Runs the administrative check after construction, so it sees the sorted list. Any exception
    /// here or in the constructor escapes through the static initializer of Current and reaches
    /// callers as a TypeInitializationException.
    /// </summary>
    private static PermissionCapabilityCatalog CreateCurrent()
    {
        PermissionCapabilityCatalog catalog = new(
            CurrentIdentity,
            CurrentSchemaVersion,
            PermissionCapabilityDefinitions.Build(),
            PermissionCapabilityDefinitions.BuildCleanupActions());
        AdministrativePermissionCapabilities.Validate(catalog.Capabilities);
        return catalog;
    }

    /// <summary>
    /// Lookup is ordinal and case-sensitive. On a miss the out value is the default null despite
    /// its non-nullable type, so callers must check the return value before using it.
    /// </summary>
    public bool TryGet(string key, out PermissionCapabilityDescriptor descriptor) =>
        _byKey.TryGetValue(key, out descriptor!);

    /// <summary>
    /// Throwing counterpart of TryGet for keys the caller expects to exist; the message includes
    /// the unknown key.
    /// </summary>
    public PermissionCapabilityDescriptor GetRequired(string key)
    {
        if (!TryGet(key, out var descriptor))
        {
            throw new KeyNotFoundException($"Unknown permission capability '{key}'.");
        }

        return descriptor;
    }

    /// <summary>
    /// Enforces three rules for each action: a unique key, a reference to an existing capability,
    /// and fixed exact-target, non-controllable, non-discovering flags. The three Allows flags are
    /// not checked.
    /// </summary>
    private static void ValidateCleanupActions(
        IReadOnlyCollection<PermissionCapabilityDescriptor> descriptors,
        IReadOnlyCollection<PermissionCleanupActionDescriptor> actions)
    {
        // Ordinal set of capability keys, so an action that names a capability with different
        // casing is rejected.
        var descriptorKeys = descriptors
            .Select(static item => item.Key)
            .ToHashSet(StringComparer.Ordinal);
        // Compares the distinct key count with the total. Two "JobsCancel" entries give one
        // distinct key against a count of two, and the method throws.
        if (actions.Select(static item => item.Key).Distinct(StringComparer.Ordinal).Count() != actions.Count)
        {
            throw new ArgumentException("Cleanup action keys must be unique.", nameof(actions));
        }

        foreach (var action in actions)
        {
            // An action key need not match its capability key. "ExternalShareLinkRevoke" depends
            // on "ExternalShareLinksManage" and passes because that capability exists.
            if (!descriptorKeys.Contains(action.RequiredUnderlyingCapabilityKey))
            {
                throw new ArgumentException(
                    $"Cleanup action '{action.Key}' references unknown capability '{action.RequiredUnderlyingCapabilityKey}'.",
                    nameof(actions));
            }

            // All three flags must hold together; an action with ExactTargetOnly true but
            // GrantsDiscovery true still throws.
            if (!action.ExactTargetOnly || action.EntitlementControllable || action.GrantsDiscovery)
            {
                throw new ArgumentException(
                    $"Cleanup action '{action.Key}' must be exact-target, non-controllable, and non-discovering.",
                    nameof(actions));
            }
        }
    }

    /// <summary>
    /// Checks each declared dependency: the required capability must exist, and the minimum must be
    /// one of its valid assignment values. No other property of a dependency is examined here.
    /// </summary>
    private static void ValidateCapabilityDependencies(
        IReadOnlyCollection<PermissionCapabilityDescriptor> descriptors)
    {
        // Safe to build because the constructor has already rejected duplicate keys. A dependency
        // can therefore name a capability that appears later in the list.
        var byKey = descriptors.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        foreach (var descriptor in descriptors)
        {
            foreach (var dependency in descriptor.CapabilityDependencies)
            {
                if (!byKey.TryGetValue(dependency.RequiredCapabilityKey, out var required))
                {
                    throw new ArgumentException(
                        $"Capability '{descriptor.Key}' depends on unknown capability '{dependency.RequiredCapabilityKey}'.",
                        nameof(descriptors));
                }

                // The minimum is checked against the required capability's own value set.
                // OrganizationPaymentMethodsManage requires OrganizationBillingView at Allow, and
                // Binary offers None and Allow, so it passes; a Read minimum against that Binary
                // capability would throw.
                if (!required.ValidAssignmentValues.Contains(dependency.RequiredMinimumValue))
                {
                    throw new ArgumentException(
                        $"Capability '{descriptor.Key}' uses invalid minimum '{dependency.RequiredMinimumValue}' " +
                        $"for dependency '{required.Key}'.",
                        nameof(descriptors));
                }
            }
        }
    }

    /// <summary>
    /// Initialized once, on first use of the type; every access returns the same validated
    /// instance.
    /// </summary>
    public static PermissionCapabilityCatalog Current { get; } = CreateCurrent();
}

/// <summary>
/// Canonical capability descriptors.
/// </summary>
internal static class PermissionCapabilityDefinitions
{
    /// <summary>
    /// Group order only sets the order of the list handed to the catalog, which re-sorts by key. A
    /// key repeated across groups would make construction of Current fail.
    /// </summary>
    public static IReadOnlyList<PermissionCapabilityDescriptor> Build()
    {
        var items = new List<PermissionCapabilityDescriptor>();
        AddOrganizationCapabilities(items);
        AddSpatialCapabilities(items);
        AddDocumentAndBundleCapabilities(items);
        AddJobAndApplicationCapabilities(items);

        return items;
    }

    /// <summary>
    /// Both entries satisfy the constructor's flag rules. Each one must reference a key produced by
    /// Build, or catalog construction throws.
    /// </summary>
    public static IReadOnlyList<PermissionCleanupActionDescriptor> BuildCleanupActions() =>
        [
            new(
                Key: "JobsCancel",
                RequiredUnderlyingCapabilityKey: "JobsCancel",
                ExactTargetOnly: true,
                EntitlementControllable: false,
                GrantsDiscovery: false,
                AllowsRequesterAuthority: true,
                AllowsProtectedOwnerAuthority: true,
                AllowsPlatformAuthority: true),
            new(
                Key: "ExternalShareLinkRevoke",
                RequiredUnderlyingCapabilityKey: "ExternalShareLinksManage",
                ExactTargetOnly: true,
                EntitlementControllable: false,
                GrantsDiscovery: false,
                AllowsRequesterAuthority: true,
                AllowsProtectedOwnerAuthority: true,
                AllowsPlatformAuthority: true),
        ];

    /// <summary>
    /// Except for the two delegation entries at the end, every capability in this group is
    /// organization-scoped, evaluated only in organization context and gated by active membership
    /// alone.
    /// </summary>
    private static void AddOrganizationCapabilities(ICollection<PermissionCapabilityDescriptor> items)
    {
        PermissionEvaluationContextType[] organizationContext = [PermissionEvaluationContextType.Organization];
        foreach (var key in new[]
        {
            "OrganizationView",
            "OrganizationSettingsRead",
            "OrganizationSettingsWrite",
            "OrganizationBrandingRead",
            "OrganizationBrandingWrite",
        })
        {
            // These five use all Binary defaults: OrganizationOnly hierarchy, non-administrative,
            // and entitlement-controllable, which gives them a Binary ceiling.
            items.Add(Binary(key, OrganizationScopes, organizationContext, MembershipGate));
        }

        // Non-administrative but not entitlement-controllable, so Binary gives it a None ceiling,
        // unlike the five entries above.
        items.Add(Binary(
            "OrganizationMemberRosterView",
            OrganizationScopes,
            organizationContext,
            MembershipGate,
            PermissionHierarchyMode.OrganizationOnly,
            isAdministrative: false,
            entitlementControllable: false));
        // Administrative, yet it keeps the default entitlementControllable of true and so a Binary
        // ceiling, unlike the administrative keys that follow.
        items.Add(Binary("OrganizationMembersInvite", OrganizationScopes, organizationContext, MembershipGate,
            isAdministrative: true));
        foreach (var key in new[]
        {
            "OrganizationMembersRemove",
            "OrganizationGroupsView",
            "OrganizationGroupsManage",
            "OrganizationGroupMembershipsManage",
            "ManageOrganizationPermissions",
            "PermissionAuditLogView",
            "OrganizationEntitlementsView",
            "OrganizationUsageView",
        })
        {
            // Administrative and not entitlement-controllable, so each of these gets a None
            // ceiling.
            items.Add(Binary(key, OrganizationScopes, organizationContext, MembershipGate, isAdministrative: true,
                entitlementControllable: false));
        }

        items.Add(Binary("OrganizationBillingView", OrganizationScopes, organizationContext, MembershipGate,
            isAdministrative: true, entitlementControllable: false));
        foreach (var key in new[] { "OrganizationPaymentMethodsManage", "OrganizationSubscriptionManage" })
        {
            // Each depends on OrganizationBillingView at Allow. The catalog checks that this key
            // exists and that Allow is one of its valid values.
            items.Add(Binary(key, OrganizationScopes, organizationContext, MembershipGate, isAdministrative: true,
                entitlementControllable: false,
                capabilityDependencies:
                [
                    new(
                        "OrganizationBillingView",
                        PermissionAssignmentValue.Allow,
                        PermissionAssignmentValue.Allow,
                        true),
                ]));
        }

        // Contexts for the two delegation capabilities, the only ones in this group that can be
        // assigned and evaluated below the organization level.
        PermissionEvaluationContextType[] spatialDelegationContexts =
        [
            PermissionEvaluationContextType.Organization,
            PermissionEvaluationContextType.Cluster,
            PermissionEvaluationContextType.Location,
        ];
        // Assignable at organization, cluster or location scope and resolved through the
        // three-level hierarchy; administrative with a None ceiling.
        items.Add(Binary(
            "ManageResourcePermissions",
            OrganizationClusterLocationScopes,
            spatialDelegationContexts,
            MembershipGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation,
            isAdministrative: true,
            entitlementControllable: false));
        items.Add(Binary(
            "DelegatePermissionManagement",
            OrganizationClusterLocationScopes,
            spatialDelegationContexts,
            MembershipGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation,
            isAdministrative: true,
            entitlementControllable: false));
    }

    /// <summary>
    /// View capabilities here use ReadOnly, with values None and Read; every create, update and
    /// delete capability is Binary.
    /// </summary>
    private static void AddSpatialCapabilities(ICollection<PermissionCapabilityDescriptor> items)
    {
        // Gated only by membership. ClusterGate, which protects the cluster mutations below,
        // itself requires ClusterView at Read.
        items.Add(ReadOnly(
            "ClusterView",
            OrganizationClusterScopes,
            [PermissionEvaluationContextType.Cluster],
            MembershipGate,
            PermissionHierarchyMode.OrganizationThenCluster));
        // Created at organization level with an OrganizationOnly hierarchy; its action rule
        // requires ClusterCountCapacity at Allow.
        items.Add(Binary(
            "ClusterCreate",
            OrganizationScopes,
            [PermissionEvaluationContextType.Organization],
            MembershipGate,
            actionRules:
            [
                new(
                    PermissionActionRequirement.ClusterCountCapacity,
                    PermissionAssignmentValue.Allow),
            ]));
        items.Add(Binary(
            "ClusterUpdate",
            OrganizationClusterScopes,
            [PermissionEvaluationContextType.Cluster],
            ClusterGate,
            PermissionHierarchyMode.OrganizationThenCluster));
        items.Add(Binary(
            "ClusterDelete",
            OrganizationClusterScopes,
            [PermissionEvaluationContextType.Cluster],
            ClusterGate,
            PermissionHierarchyMode.OrganizationThenCluster));

        // Uses ClusterGate rather than LocationGate, so viewing a location requires ClusterView
        // but not LocationView.
        items.Add(ReadOnly(
            "LocationView",
            OrganizationClusterLocationScopes,
            [PermissionEvaluationContextType.Location],
            ClusterGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
        // Locations are created in a cluster context, so this uses cluster scopes, the two-level
        // hierarchy and ClusterGate, plus a LocationCountCapacity action rule.
        items.Add(Binary(
            "LocationCreate",
            OrganizationClusterScopes,
            [PermissionEvaluationContextType.Cluster],
            ClusterGate,
            PermissionHierarchyMode.OrganizationThenCluster,
            actionRules:
            [
                new(
                    PermissionActionRequirement.LocationCountCapacity,
                    PermissionAssignmentValue.Allow),
            ]));
        // Update and delete need LocationGate, which requires both ClusterView and LocationView at
        // Read.
        items.Add(Binary(
            "LocationUpdate",
            OrganizationClusterLocationScopes,
            [PermissionEvaluationContextType.Location],
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
        items.Add(Binary(
            "LocationDelete",
            OrganizationClusterLocationScopes,
            [PermissionEvaluationContextType.Location],
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
    }

    /// <summary>
    /// All four entries use ReadWrite, so each accepts None, Read or Write with a Tiered ceiling.
    /// </summary>
    private static void AddDocumentAndBundleCapabilities(ICollection<PermissionCapabilityDescriptor> items)
    {
        // Unlike the shared scope arrays, which use false, these document scopes set
        // AllowsDocumentPath to true.
        items.Add(ReadWrite(
            "OrganizationDocuments",
            [new(PermissionAssignmentScopeType.Organization, AllowsDocumentPath: true)],
            [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.Document],
            MembershipGate));
        // The positional true is AllowsDocumentPath, the same as the named argument above.
        items.Add(ReadWrite(
            "ClusterDocuments",
            [
                new(PermissionAssignmentScopeType.Organization, true),
                new(PermissionAssignmentScopeType.Cluster, true),
            ],
            [PermissionEvaluationContextType.Cluster, PermissionEvaluationContextType.Document],
            ClusterGate,
            PermissionHierarchyMode.OrganizationThenCluster));
        items.Add(ReadWrite(
            "LocationDocuments",
            [
                new(PermissionAssignmentScopeType.Organization, true),
                new(PermissionAssignmentScopeType.Cluster, true),
                new(PermissionAssignmentScopeType.Location, true),
            ],
            [PermissionEvaluationContextType.Location, PermissionEvaluationContextType.Document],
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
        // Unlike the three document capabilities, this one reuses the shared location scopes, so
        // AllowsDocumentPath stays false. It is evaluated in location, bundle and annotation
        // contexts.
        items.Add(ReadWrite(
            "LocationBundles",
            OrganizationClusterLocationScopes,
            [
                PermissionEvaluationContextType.Location,
                PermissionEvaluationContextType.Bundle,
                PermissionEvaluationContextType.Annotation,
            ],
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
    }

    /// <summary>
    /// Job capabilities use location-level scopes and the three-level hierarchy; the application
    /// capabilities that follow are mostly organization-only Binary entries gated by membership.
    /// </summary>
    private static void AddJobAndApplicationCapabilities(ICollection<PermissionCapabilityDescriptor> items)
    {
        // Shared by JobsView, JobsEnqueue and JobsManage, which can be evaluated at any spatial
        // level or against a single job.
        PermissionEvaluationContextType[] spatialOrJobContext =
        [
            PermissionEvaluationContextType.Organization,
            PermissionEvaluationContextType.Cluster,
            PermissionEvaluationContextType.Location,
            PermissionEvaluationContextType.Job,
        ];
        items.Add(Binary(
            "JobsView",
            OrganizationClusterLocationScopes,
            spatialOrJobContext,
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
        // All five action rules require Allow, covering admission limits, script and
        // referenced-resource access, and storage capacity.
        items.Add(Binary(
            "JobsEnqueue",
            OrganizationClusterLocationScopes,
            spatialOrJobContext,
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation,
            actionRules:
            [
                new(
                    PermissionActionRequirement.MonthlyJobAdmission,
                    PermissionAssignmentValue.Allow),
                new(
                    PermissionActionRequirement.LifetimeJobAdmission,
                    PermissionAssignmentValue.Allow),
                new(
                    PermissionActionRequirement.PipelineScriptAccess,
                    PermissionAssignmentValue.Allow),
                new(
                    PermissionActionRequirement.ReferencedResourceAccess,
                    PermissionAssignmentValue.Allow),
                new(
                    PermissionActionRequirement.StorageCapacity,
                    PermissionAssignmentValue.Allow),
            ]));
        items.Add(Binary(
            "JobsManage",
            OrganizationClusterLocationScopes,
            spatialOrJobContext,
            LocationGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation));
        // Unlike its siblings, this capability is evaluated only in job context, gated by
        // membership alone, not entitlement-controllable (so a None ceiling), flagged as
        // exact-target cleanup and grants no discovery. The JobsCancel cleanup action references
        // this key.
        items.Add(Binary(
            "JobsCancel",
            OrganizationClusterLocationScopes,
            [PermissionEvaluationContextType.Job],
            MembershipGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation,
            entitlementControllable: false,
            isExactTargetCleanup: true,
            grantsDiscovery: false,
            actionRules:
            [
                new(
                    PermissionActionRequirement.ExactTargetOnly,
                    PermissionAssignmentValue.Allow),
            ]));

        PermissionEvaluationContextType[] organizationContext = [PermissionEvaluationContextType.Organization];
        // Organization-only Binary capabilities with default flags, evaluated only in organization
        // context.
        foreach (var key in new[] { "ContactsRead", "ContactsWrite" })
        {
            items.Add(Binary(key, OrganizationScopes, organizationContext, MembershipGate));
        }

        foreach (var key in new[] { "ReportsRead", "ReportsWrite" })
        {
            items.Add(Binary(
                key,
                OrganizationScopes,
                [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.Report],
                MembershipGate));
        }

        items.Add(Binary(
            "ReportTemplatesManage",
            OrganizationScopes,
            [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.ReportTemplate],
            MembershipGate));
        foreach (var key in new[] { "WhiteboardsRead", "WhiteboardsWrite", "WhiteboardsManage" })
        {
            items.Add(Binary(
                key,
                OrganizationScopes,
                [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.Whiteboard],
                MembershipGate));
        }

        items.Add(Binary(
            "PipelineScriptsRead",
            OrganizationScopes,
            [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.PipelineScript],
            MembershipGate));
        // Requires PipelineScriptsRead at Allow as a dependency, plus script and
        // referenced-resource action rules; the catalog verifies the dependency when Current is
        // built.
        items.Add(Binary(
            "PipelineScriptsExecute",
            OrganizationScopes,
            [PermissionEvaluationContextType.Organization, PermissionEvaluationContextType.PipelineScript],
            MembershipGate,
            actionRules:
            [
                new(
                    PermissionActionRequirement.PipelineScriptAccess,
                    PermissionAssignmentValue.Allow),
                new(
                    PermissionActionRequirement.ReferencedResourceAccess,
                    PermissionAssignmentValue.Allow),
            ],
            capabilityDependencies:
            [
                new(
                    "PipelineScriptsRead",
                    PermissionAssignmentValue.Allow,
                    PermissionAssignmentValue.Allow,
                    true),
            ]));

        // Uses IntegratedChatGate, the only gate here that also requires OrganizationView in
        // organization context.
        items.Add(Binary(
            "IntegratedChatUse",
            OrganizationClusterLocationScopes,
            [
                PermissionEvaluationContextType.Organization,
                PermissionEvaluationContextType.Cluster,
                PermissionEvaluationContextType.Location,
            ],
            IntegratedChatGate,
            PermissionHierarchyMode.OrganizationThenClusterThenLocation,
            actionRules:
            [
                new(
                    PermissionActionRequirement.IntegratedChatDeployment,
                    PermissionAssignmentValue.Allow),
            ]));
        // Organization-only, with an action rule tied to a live token identity and scope.
        items.Add(Binary(
            "PersonalAccessTokensUse",
            OrganizationScopes,
            organizationContext,
            MembershipGate,
            actionRules:
            [
                new(
                    PermissionActionRequirement.LivePersonalAccessTokenIdentityAndScope,
                    PermissionAssignmentValue.Allow),
            ]));
        // Both keys get the same scopes, contexts, gate and action rules; ExternalShareLinksManage
        // is the capability the ExternalShareLinkRevoke cleanup action references.
        foreach (var key in new[] { "ExternalShareLinksCreate", "ExternalShareLinksManage" })
        {
            items.Add(Binary(
                key,
                OrganizationClusterLocationScopes,
            [
                PermissionEvaluationContextType.Organization,
                PermissionEvaluationContextType.Cluster,
                PermissionEvaluationContextType.Location,
                PermissionEvaluationContextType.ExternalShareLink,
            ],
                LocationGate,
                PermissionHierarchyMode.OrganizationThenClusterThenLocation,
                actionRules:
                [
                    new(
                        PermissionActionRequirement.CompleteExternalShareScopeAccess,
                        PermissionAssignmentValue.Allow),
                    new(
                        PermissionActionRequirement.ReferencedResourceAccess,
                        PermissionAssignmentValue.Allow),
                ]));
        }
    }

    /// <summary>
    /// Binary capabilities accept only None or Allow. The ceiling follows entitlementControllable:
    /// Binary when it is true, None otherwise.
    /// </summary>
    private static PermissionCapabilityDescriptor Binary(
        string key,
        IEnumerable<PermissionAssignmentScope> scopes,
        IEnumerable<PermissionEvaluationContextType> contexts,
        IEnumerable<PermissionGateRule> gates,
        PermissionHierarchyMode hierarchyMode = PermissionHierarchyMode.OrganizationOnly,
        bool isAdministrative = false,
        bool entitlementControllable = true,
        bool isExactTargetCleanup = false,
        bool grantsDiscovery = true,
        IEnumerable<PermissionActionRule>? actionRules = null,
        IEnumerable<PermissionCapabilityDependencyRule>? capabilityDependencies = null) =>
        new(
            Key: key,
            AssignmentValueFamily: PermissionAssignmentValueFamily.Binary,
            ValidAssignmentValues:
            [
                PermissionAssignmentValue.None,
                PermissionAssignmentValue.Allow,
            ],
            ValidAssignmentScopes: scopes,
            ValidEvaluationContexts: contexts,
            HierarchyMode: hierarchyMode,
            ActionRules: actionRules,
            CapabilityGateRules: gates,
            RequiresActiveServiceForAssigneeUse: true,
            IsAdministrative: isAdministrative,
            EntitlementControllable: entitlementControllable,
            CeilingType: entitlementControllable
                ? PermissionCeilingType.Binary
                : PermissionCeilingType.None,
            IsExactTargetCleanup: isExactTargetCleanup,
            GrantsDiscovery: grantsDiscovery,
            CapabilityDependencies: capabilityDependencies);

    /// <summary>
    /// Produces a Tiered descriptor limited to None and Read, with a Tiered ceiling. It is always
    /// non-administrative, entitlement-controllable and discovering, with no action rules or
    /// dependencies.
    /// </summary>
    private static PermissionCapabilityDescriptor ReadOnly(
        string key,
        IEnumerable<PermissionAssignmentScope> scopes,
        IEnumerable<PermissionEvaluationContextType> contexts,
        IEnumerable<PermissionGateRule> gates,
        PermissionHierarchyMode hierarchyMode = PermissionHierarchyMode.OrganizationOnly) =>
        new(
            Key: key,
            AssignmentValueFamily: PermissionAssignmentValueFamily.Tiered,
            ValidAssignmentValues:
            [
                PermissionAssignmentValue.None,
                PermissionAssignmentValue.Read,
            ],
            ValidAssignmentScopes: scopes,
            ValidEvaluationContexts: contexts,
            HierarchyMode: hierarchyMode,
            ActionRules: [],
            CapabilityGateRules: gates,
            RequiresActiveServiceForAssigneeUse: true,
            IsAdministrative: false,
            EntitlementControllable: true,
            CeilingType: PermissionCeilingType.Tiered,
            IsExactTargetCleanup: false,
            GrantsDiscovery: true,
            CapabilityDependencies: null);

    /// <summary>
    /// Same as ReadOnly but adds Write, so the highest value that can be assigned is Write.
    /// </summary>
    private static PermissionCapabilityDescriptor ReadWrite(
        string key,
        IEnumerable<PermissionAssignmentScope> scopes,
        IEnumerable<PermissionEvaluationContextType> contexts,
        IEnumerable<PermissionGateRule> gates,
        PermissionHierarchyMode hierarchyMode = PermissionHierarchyMode.OrganizationOnly) =>
        new(
            Key: key,
            AssignmentValueFamily: PermissionAssignmentValueFamily.Tiered,
            ValidAssignmentValues:
            [
                PermissionAssignmentValue.None,
                PermissionAssignmentValue.Read,
                PermissionAssignmentValue.Write,
            ],
            ValidAssignmentScopes: scopes,
            ValidEvaluationContexts: contexts,
            HierarchyMode: hierarchyMode,
            ActionRules: [],
            CapabilityGateRules: gates,
            RequiresActiveServiceForAssigneeUse: true,
            IsAdministrative: false,
            EntitlementControllable: true,
            CeilingType: PermissionCeilingType.Tiered,
            IsExactTargetCleanup: false,
            GrantsDiscovery: true,
            CapabilityDependencies: null);

    /// <summary>
    /// Organization-only assignment with AllowsDocumentPath false; used by most organization-level
    /// Binary capabilities.
    /// </summary>
    private static readonly PermissionAssignmentScope[] OrganizationScopes =
    [
        new(PermissionAssignmentScopeType.Organization, false),
    ];

    /// <summary>
    /// Organization and cluster scopes, used with the OrganizationThenCluster hierarchy.
    /// </summary>
    private static readonly PermissionAssignmentScope[] OrganizationClusterScopes =
    [
        new(PermissionAssignmentScopeType.Organization, false),
        new(PermissionAssignmentScopeType.Cluster, false),
    ];

    /// <summary>
    /// Three levels, matching the OrganizationThenClusterThenLocation hierarchy.
    /// </summary>
    private static readonly PermissionAssignmentScope[] OrganizationClusterLocationScopes =
    [
        new(PermissionAssignmentScopeType.Organization, false),
        new(PermissionAssignmentScopeType.Cluster, false),
        new(PermissionAssignmentScopeType.Location, false),
    ];

    /// <summary>
    /// Base gate: active organization membership in every context.
    /// </summary>
    private static readonly PermissionGateRule[] MembershipGate =
    [
        new(PermissionGateRequirement.ActiveOrganizationMembership, PermissionGateApplicability.AllContexts),
    ];

    /// <summary>
    /// Adds ClusterView at Read, applied in cluster contexts and their descendants, on top of
    /// membership.
    /// </summary>
    private static readonly PermissionGateRule[] ClusterGate =
    [
        new(PermissionGateRequirement.ActiveOrganizationMembership, PermissionGateApplicability.AllContexts),
        new(
            PermissionGateRequirement.ClusterView,
            PermissionGateApplicability.ClusterContextAndDescendants,
            PermissionAssignmentValue.Read),
    ];

    /// <summary>
    /// Cumulative: membership, ClusterView for cluster contexts and below, and LocationView for
    /// location contexts and below, both at Read.
    /// </summary>
    private static readonly PermissionGateRule[] LocationGate =
    [
        new(PermissionGateRequirement.ActiveOrganizationMembership, PermissionGateApplicability.AllContexts),
        new(
            PermissionGateRequirement.ClusterView,
            PermissionGateApplicability.ClusterContextAndDescendants,
            PermissionAssignmentValue.Read),
        new(
            PermissionGateRequirement.LocationView,
            PermissionGateApplicability.LocationContextAndDescendants,
            PermissionAssignmentValue.Read),
    ];

    /// <summary>
    /// LocationGate plus OrganizationView at Allow in organization context. Allow is the value used
    /// because OrganizationView is a Binary capability.
    /// </summary>
    private static readonly PermissionGateRule[] IntegratedChatGate =
    [
        new(PermissionGateRequirement.ActiveOrganizationMembership, PermissionGateApplicability.AllContexts),
        new(
            PermissionGateRequirement.OrganizationView,
            PermissionGateApplicability.OrganizationContext,
            PermissionAssignmentValue.Allow),
        new(
            PermissionGateRequirement.ClusterView,
            PermissionGateApplicability.ClusterContextAndDescendants,
            PermissionAssignmentValue.Read),
        new(
            PermissionGateRequirement.LocationView,
            PermissionGateApplicability.LocationContextAndDescendants,
            PermissionAssignmentValue.Read),
    ];
}
