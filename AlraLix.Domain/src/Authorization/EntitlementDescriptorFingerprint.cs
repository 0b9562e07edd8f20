/*
 * Computes lowercase hex SHA-256 fingerprints of permission, operational-limit and cleanup-action
 * semantics snapshots. Each public method flattens its snapshot's fields into one pipe-delimited
 * string and hashes it through the shared Sha256 helper, so snapshots with equal field values get
 * equal fingerprints.
 */
using System.Security.Cryptography;
using System.Text;

namespace AlraLix.Domain.Authorization;

internal static class EntitlementDescriptorFingerprint
{
    public static string Permission(PermissionCapabilitySemanticsSnapshot item)
    {
        var value = new StringBuilder();
        // Field order and the pipe and comma separators are part of the hash input. Collection
        // elements are joined in enumeration order, so the same values in a different order give a
        // different fingerprint.
        value.Append(item.Key).Append('|').Append(item.AssignmentValueFamily).Append('|')
            .AppendJoin(',', item.ValidAssignmentValues.Select(x => x.ToString())).Append('|')
            .AppendJoin(',', item.ValidAssignmentScopes.Select(scope => $"{scope.ScopeType}:{scope.AllowsDocumentPath}")).Append('|')
            .AppendJoin(',', item.ValidEvaluationContexts.Select(x => x.ToString())).Append('|')
            .Append(item.HierarchyMode).Append('|')
            .AppendJoin(',', item.GateRules.Select(rule => $"{rule.Requirement}:{rule.Applicability}:{rule.MinimumValue}:{rule.SamePrincipal}")).Append('|')
            .AppendJoin(',', item.ActionRules.Select(rule => $"{rule.Requirement}:{rule.AppliesFromValue}")).Append('|')
            .AppendJoin(',', item.CapabilityDependencies.Select(rule => $"{rule.RequiredCapabilityKey}:{rule.RequiredMinimumValue}:{rule.AppliesFromValue}:{rule.SamePrincipal}")).Append('|')
            .Append(item.IsDelegable).Append('|').Append(item.IsAdministrative).Append('|').Append(item.EntitlementControllable).Append('|')
            .Append(item.CeilingType).Append('|')
            .AppendJoin(',', item.ValidCeilingValues.Select(x => x.ToString())).Append('|')
            .Append(item.IsExactTargetCleanup).Append('|').Append(item.GrantsDiscovery);
        return Sha256(value.ToString());
    }

    /// <summary>
    /// When OldSnapshotFallback is null, both of its fields become null, which string.Join writes
    /// as empty text, so the input ends in two empty fields.
    /// </summary>
    public static string Operational(OperationalLimitSemanticsSnapshot item) =>
        Sha256(string.Join('|', [item.Key, item.Unit, item.Scope, item.ResetBoundary, item.Accounting, item.MinimumFiniteValue, item.MaximumFiniteValue, item.SupportsUnlimited, item.OldSnapshotFallback?.Kind, item.OldSnapshotFallback?.FiniteValue]));

    public static string Cleanup(PermissionCleanupActionSemanticsSnapshot item) =>
        Sha256(string.Join('|', [item.Key, item.RequiredUnderlyingCapabilityKey, item.ExactTargetOnly, item.EntitlementControllable, item.GrantsDiscovery, item.AllowsRequesterAuthority, item.AllowsProtectedOwnerAuthority, item.AllowsPlatformAuthority]));

    /// <summary>
    /// Convert.ToHexString returns uppercase hex, so it is lowercased here, giving a 64-character
    /// string from the 32-byte digest.
    /// </summary>
    private static string Sha256(string value) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
}
