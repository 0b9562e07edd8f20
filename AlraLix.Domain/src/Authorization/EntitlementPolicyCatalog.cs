/*
 * Builds a policy catalog that pairs permission capability semantics with operational limit
 * descriptors, and fingerprints both with SHA-256. The catalog constructor checks its inputs and
 * then derives a snapshot, so every catalog carries its digest from creation. The snapshot hashes
 * a canonical, key-sorted text form of the limits together with the permission snapshot's own
 * identity, schema version and digest. Adapters describe moving one permission, limit or cleanup
 * descriptor to a different stable key, and record fingerprints of both the source and the target.
 */
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;

namespace AlraLix.Domain.Authorization;

public sealed record OperationalLimitSemanticsSnapshot(
    string Key,
    OperationalLimitUnit Unit,
    OperationalLimitScope Scope,
    OperationalLimitResetBoundary ResetBoundary,
    OperationalLimitAccounting Accounting,
    long MinimumFiniteValue,
    long MaximumFiniteValue,
    bool SupportsUnlimited,
    OperationalLimitValue OldSnapshotFallback);

public sealed record EntitlementPolicyCatalogSnapshot(
    string Identity,
    int SchemaVersion,
    string Sha256,
    AuthorizationSemanticsSnapshot AuthorizationSemantics,
    IReadOnlyList<OperationalLimitSemanticsSnapshot> OperationalLimits)
{
    /// <summary>
    /// Sorting by key with ordinal comparison makes the digest independent of the order in which
    /// descriptors are enumerated. Duplicate keys are kept in their original relative order,
    /// because OrderBy is stable.
    /// </summary>
    internal static EntitlementPolicyCatalogSnapshot Create(
        string identity,
        int schemaVersion,
        AuthorizationSemanticsSnapshot authorizationSemantics,
        IEnumerable<OperationalLimitDescriptor> operationalLimits)
    {
        var limits = operationalLimits
            .OrderBy(item => item.Key, StringComparer.Ordinal)
            .Select(item => new OperationalLimitSemanticsSnapshot(
                item.Key,
                item.Unit,
                item.Scope,
                item.ResetBoundary,
                item.Accounting,
                item.MinimumFiniteValue,
                item.MaximumFiniteValue,
                item.SupportsUnlimited,
                item.OldSnapshotFallback))
            .ToArray();

        // The canonical text starts with a header line of identity, schema version, permission
        // identity, permission schema version and permission digest, separated by '|'. For
        // example, identity "x" with schema 1 gives a header starting "x|1|". One '|'-separated
        // line per limit follows, and any change to a field's text changes the digest.
        var canonical = new StringBuilder();
        canonical.Append(identity).Append('|').Append(schemaVersion).Append('|')
            .Append(authorizationSemantics.Identity).Append('|').Append(authorizationSemantics.SchemaVersion).Append('|')
            .Append(authorizationSemantics.Sha256).Append('\n');
        foreach (var limit in limits)
        {
            // Enums append as their names and bools as True or False. A null fallback appends
            // nothing, which leaves the last two fields of the line empty.
            canonical.Append(limit.Key).Append('|').Append(limit.Unit).Append('|').Append(limit.Scope).Append('|')
                .Append(limit.ResetBoundary).Append('|').Append(limit.Accounting).Append('|')
                .Append(limit.MinimumFiniteValue).Append('|').Append(limit.MaximumFiniteValue).Append('|')
                .Append(limit.SupportsUnlimited).Append('|').Append(limit.OldSnapshotFallback?.Kind)
                .Append('|').Append(limit.OldSnapshotFallback?.FiniteValue).Append('\n');
        }

        // The digest is the 32 SHA-256 bytes of the UTF-8 canonical text, written as 64 lowercase
        // hex characters.
        var digest = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(canonical.ToString()))).ToLowerInvariant();
        return new EntitlementPolicyCatalogSnapshot(
            identity,
            schemaVersion,
            digest,
            authorizationSemantics,
            new ReadOnlyCollection<OperationalLimitSemanticsSnapshot>(limits));
    }
}

public sealed class EntitlementPolicyCatalog
{
    public const string CurrentIdentity = "alralix-entitlement-policy-catalog";
    public const int CurrentSchemaVersion = 1;

    /// <summary>
    /// Built once during type initialization from the current permission and limit catalogs, and
    /// its snapshot is computed in that construction.
    /// </summary>
    public static EntitlementPolicyCatalog Current { get; } = new(
        CurrentIdentity,
        CurrentSchemaVersion,
        PermissionCapabilityCatalog.Current,
        OperationalLimitCatalog.Current);

    public EntitlementPolicyCatalog(
        string identity,
        int schemaVersion,
        PermissionCapabilityCatalog permissionCapabilities,
        OperationalLimitCatalog operationalLimits)
    {
        if (string.IsNullOrWhiteSpace(identity)) throw new ArgumentException("Entitlement policy catalog identity is required.", nameof(identity));
        if (schemaVersion <= 0) throw new ArgumentOutOfRangeException(nameof(schemaVersion));
        // Identity is trimmed before it enters the snapshot, so identities that differ only in
        // surrounding whitespace produce the same digest.
        Identity = identity.Trim();
        SchemaVersion = schemaVersion;
        PermissionCapabilities = permissionCapabilities ?? throw new ArgumentNullException(nameof(permissionCapabilities));
        OperationalLimits = operationalLimits ?? throw new ArgumentNullException(nameof(operationalLimits));
        // The snapshot is derived last, after every null and range check has passed, and is never
        // recomputed afterwards.
        Snapshot = EntitlementPolicyCatalogSnapshot.Create(
            Identity,
            SchemaVersion,
            PermissionCapabilities.Snapshot,
            OperationalLimits.Descriptors);
    }

    public string Identity { get; }
    public int SchemaVersion { get; }
    public PermissionCapabilityCatalog PermissionCapabilities { get; }
    public OperationalLimitCatalog OperationalLimits { get; }
    public EntitlementPolicyCatalogSnapshot Snapshot { get; }
}

public sealed record EntitlementPolicyCompatibilityIssue(
    string Code,
    EntitlementCompatibilityImpact Impact,
    EntitlementDescriptorKind? DescriptorKind,
    string? DescriptorKey,
    string Message);

/// <summary>
/// Records a move of one descriptor of a given kind from a source key to a different target key,
/// with internal fingerprints of both descriptors' semantics.
/// </summary>
public sealed class ExactEntitlementDescriptorAdapter
{
    /// <summary>
    /// The constructor is private, so instances come only from the kind-specific factories, which
    /// pair each DescriptorKind with its matching fingerprint function.
    /// </summary>
    private ExactEntitlementDescriptorAdapter(
        EntitlementDescriptorKind descriptorKind,
        string sourceDescriptorKey,
        string sourceFingerprint,
        string targetDescriptorKey,
        string targetFingerprint)
    {
        // The comparison is ordinal, so keys that differ only in case count as different and pass
        // this check.
        if (string.Equals(sourceDescriptorKey, targetDescriptorKey, StringComparison.Ordinal))
            throw new ArgumentException("An incompatible descriptor must migrate to a new stable key.");
        DescriptorKind = descriptorKind;
        SourceDescriptorKey = sourceDescriptorKey;
        SourceFingerprint = sourceFingerprint;
        TargetDescriptorKey = targetDescriptorKey;
        TargetFingerprint = targetFingerprint;
    }

    public EntitlementDescriptorKind DescriptorKind { get; }
    public string SourceDescriptorKey { get; }
    public string TargetDescriptorKey { get; }
    internal string SourceFingerprint { get; }
    internal string TargetFingerprint { get; }

    /// <summary>
    /// For example, source key "a" with target key "b" succeeds, while two snapshots both keyed "a"
    /// throw even if their semantics differ.
    /// </summary>
    public static ExactEntitlementDescriptorAdapter ForPermission(
        PermissionCapabilitySemanticsSnapshot source,
        PermissionCapabilitySemanticsSnapshot target)
    {
        return new(
            EntitlementDescriptorKind.PermissionCapability,
            source.Key,
            EntitlementDescriptorFingerprint.Permission(source),
            target.Key,
            EntitlementDescriptorFingerprint.Permission(target));
    }

    public static ExactEntitlementDescriptorAdapter ForOperationalLimit(
        OperationalLimitSemanticsSnapshot source,
        OperationalLimitSemanticsSnapshot target)
    {
        return new(
            EntitlementDescriptorKind.OperationalLimit,
            source.Key,
            EntitlementDescriptorFingerprint.Operational(source),
            target.Key,
            EntitlementDescriptorFingerprint.Operational(target));
    }

    public static ExactEntitlementDescriptorAdapter ForCleanupAction(
        PermissionCleanupActionSemanticsSnapshot source,
        PermissionCleanupActionSemanticsSnapshot target)
    {
        return new(
            EntitlementDescriptorKind.CleanupAction,
            source.Key,
            EntitlementDescriptorFingerprint.Cleanup(source),
            target.Key,
            EntitlementDescriptorFingerprint.Cleanup(target));
    }
}
