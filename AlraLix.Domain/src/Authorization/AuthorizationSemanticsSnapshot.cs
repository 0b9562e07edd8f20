/*
 * Builds an immutable, fingerprinted description of the authorization rules. Capability and
 * cleanup-action descriptors are sorted by key and copied into snapshot records, and a fixed
 * protected-owner entry is added. BuildCanonical turns all of it into one text whose SHA-256
 * becomes Sha256. The text is built from the sorted snapshots, so descriptor lists with the same
 * entries in a different order give the same hash.
 */
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;

namespace AlraLix.Domain.Authorization;

/// <summary>
/// Only Create computes Sha256. The positional constructor accepts any string, so a record built
/// directly does not ensure the hash matches its contents.
/// </summary>
public sealed record AuthorizationSemanticsSnapshot(
    string Identity,
    int SchemaVersion,
    string Sha256,
    IReadOnlyList<PermissionCapabilitySemanticsSnapshot> Capabilities,
    IReadOnlyList<PermissionCleanupActionSemanticsSnapshot> CleanupActions,
    ProtectedOrganizationOwnerSemanticsSnapshot ProtectedOwner)
{
    /// <summary>
    /// Identity and schemaVersion go both into the record and into the first canonical line, so
    /// changing either changes the hash even when the descriptors are identical.
    /// </summary>
    internal static AuthorizationSemanticsSnapshot Create(
        string identity,
        int schemaVersion,
        IReadOnlyList<PermissionCapabilityDescriptor> descriptors,
        IReadOnlyList<PermissionCleanupActionDescriptor> cleanupActions)
    {
        // The ordinal sort by Key fixes the top-level order. OrderBy is stable, so descriptors
        // that share a key keep their input order and both appear. Lists inside a descriptor are
        // not sorted, so reordering ValidAssignmentValues, for example, changes the hash.
        var capabilities = descriptors
            .OrderBy(item => item.Key, StringComparer.Ordinal)
            .Select(item => new PermissionCapabilitySemanticsSnapshot(
                item.Key,
                item.AssignmentValueFamily,
                Copy(item.ValidAssignmentValues),
                Copy(item.ValidAssignmentScopes.Select(scope => new PermissionAssignmentScopeSnapshot(
                    scope.ScopeType,
                    scope.AllowsDocumentPath))),
                Copy(item.ValidEvaluationContexts),
                item.HierarchyMode,
                Copy(item.GateRules),
                Copy(item.ActionRules),
                Copy(item.CapabilityDependencies),
                item.IsDelegable,
                item.IsAdministrative,
                item.EntitlementControllable,
                item.CeilingType,
                Copy(item.ValidCeilingValues),
                item.IsExactTargetCleanup,
                item.GrantsDiscovery))
            .ToArray();
        // Cleanup actions get the same ordinal key sort, so their canonical lines do not depend on
        // input order.
        var actions = cleanupActions
            .OrderBy(item => item.Key, StringComparer.Ordinal)
            .Select(item => new PermissionCleanupActionSemanticsSnapshot(
                item.Key,
                item.RequiredUnderlyingCapabilityKey,
                item.ExactTargetOnly,
                item.EntitlementControllable,
                item.GrantsDiscovery,
                item.AllowsRequesterAuthority,
                item.AllowsProtectedOwnerAuthority,
                item.AllowsPlatformAuthority))
            .ToArray();
        // Every argument here is a constant, so this entry adds the same owner line to every
        // snapshot's canonical text.
        var owner = new ProtectedOrganizationOwnerSemanticsSnapshot(
            "OrganizationOwner",
            false,
            false,
            true,
            true);
        var canonical = BuildCanonical(identity, schemaVersion, capabilities, actions, owner);
        // ToHexString emits uppercase, so the result is lowered. The 32-byte digest becomes 64
        // lowercase hex characters.
        var sha = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(canonical))).ToLowerInvariant();
        return new AuthorizationSemanticsSnapshot(
            identity,
            schemaVersion,
            sha,
            new ReadOnlyCollection<PermissionCapabilitySemanticsSnapshot>(capabilities),
            new ReadOnlyCollection<PermissionCleanupActionSemanticsSnapshot>(actions),
            owner);
    }

    private static string BuildCanonical(
        string identity,
        int schemaVersion,
        IEnumerable<PermissionCapabilitySemanticsSnapshot> capabilities,
        IEnumerable<PermissionCleanupActionSemanticsSnapshot> cleanupActions,
        ProtectedOrganizationOwnerSemanticsSnapshot owner)
    {
        // Each entry is one line ending in '\n', with fields split by '|', list items by ',' and
        // parts of a compound item by ':'. With identity "core" and schemaVersion 2, the text
        // starts "core|2\n", followed by the owner line, the capabilities and then the cleanup
        // actions.
        var builder = new StringBuilder();
        builder.Append(identity).Append('|').Append(schemaVersion).Append('\n');
        builder.Append("owner|").Append(owner.RelationKey).Append('|')
            .Append(owner.IsAssignable).Append('|')
            .Append(owner.IsDelegable).Append('|')
            .Append(owner.RequiresStepUp).Append('|')
            .Append(owner.RequiresAtLeastOnePerOrganization).Append('\n');
        foreach (var item in capabilities)
        {
            // An empty list leaves an empty field, so a capability with no gate rules shows "||"
            // in that position. Booleans print as True or False.
            builder.Append("capability|").Append(item.Key).Append('|')
                .Append(item.AssignmentValueFamily).Append('|')
                .AppendJoin(',', item.ValidAssignmentValues).Append('|')
                .AppendJoin(',', item.ValidAssignmentScopes.Select(scope => $"{scope.ScopeType}:{scope.AllowsDocumentPath}")).Append('|')
                .AppendJoin(',', item.ValidEvaluationContexts).Append('|')
                .Append(item.HierarchyMode).Append('|')
                .AppendJoin(',', item.GateRules.Select(rule => $"{rule.Requirement}:{rule.Applicability}:{rule.MinimumValue}:{rule.SamePrincipal}")).Append('|')
                .AppendJoin(',', item.ActionRules.Select(rule => $"{rule.Requirement}:{rule.AppliesFromValue}")).Append('|')
                .AppendJoin(',', item.CapabilityDependencies.Select(rule => $"{rule.RequiredCapabilityKey}:{rule.RequiredMinimumValue}:{rule.AppliesFromValue}:{rule.SamePrincipal}")).Append('|')
                .Append(item.IsDelegable).Append('|')
                .Append(item.IsAdministrative).Append('|')
                .Append(item.EntitlementControllable).Append('|')
                .Append(item.CeilingType).Append('|')
                .AppendJoin(',', item.ValidCeilingValues).Append('|')
                .Append(item.IsExactTargetCleanup).Append('|')
                .Append(item.GrantsDiscovery).Append('\n');
        }
        foreach (var item in cleanupActions)
        {
            builder.Append("cleanup|").Append(item.Key).Append('|')
                .Append(item.RequiredUnderlyingCapabilityKey).Append('|')
                .Append(item.ExactTargetOnly).Append('|')
                .Append(item.EntitlementControllable).Append('|')
                .Append(item.GrantsDiscovery).Append('|')
                .Append(item.AllowsRequesterAuthority).Append('|')
                .Append(item.AllowsProtectedOwnerAuthority).Append('|')
                .Append(item.AllowsPlatformAuthority).Append('\n');
        }

        return builder.ToString();
    }

    /// <summary>
    /// ToArray copies at Create time, so later changes to a descriptor's source collection never
    /// reach the snapshot or its hash.
    /// </summary>
    private static IReadOnlyList<T> Copy<T>(IEnumerable<T> source) =>
        new ReadOnlyCollection<T>(source.ToArray());
}
