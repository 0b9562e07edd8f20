/*
 * Compares an older referenced entitlement policy snapshot with the runtime catalog's snapshot and
 * sorts each difference into a hard readiness block, a degraded product capability or a compatible
 * fallback. Evaluate checks the adapters first, then evaluates permissions (which also covers
 * protected-owner and cleanup semantics), then operational limits. All three steps append to one
 * shared issue list and fill fallback and accepted-adapter maps. A referenced descriptor matches
 * by identical key, or else through an exact adapter whose source and target fingerprints both
 * match. Runtime descriptors that are neither referenced nor claimed by an adapter are reported as
 * new.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed class EntitlementPolicyCompatibilityResult
{
    /// <summary>
    /// Each input is copied into a new array or ordinal dictionary before wrapping, so later
    /// changes to the evaluator's working collections cannot show through the result.
    /// </summary>
    internal EntitlementPolicyCompatibilityResult(IEnumerable<EntitlementPolicyCompatibilityIssue> issues, IDictionary<string, PermissionCeilingValue> permissionFallbacks, IDictionary<string, OperationalLimitValue> operationalFallbacks, IDictionary<string, string> acceptedPermissionAdapters, IDictionary<string, string> acceptedOperationalAdapters)
    {
        Issues = new ReadOnlyCollection<EntitlementPolicyCompatibilityIssue>(issues.ToArray());
        PermissionFallbacks = new ReadOnlyDictionary<string, PermissionCeilingValue>(new Dictionary<string, PermissionCeilingValue>(permissionFallbacks, StringComparer.Ordinal));
        OperationalFallbacks = new ReadOnlyDictionary<string, OperationalLimitValue>(new Dictionary<string, OperationalLimitValue>(operationalFallbacks, StringComparer.Ordinal));
        AcceptedPermissionAdapters = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(acceptedPermissionAdapters, StringComparer.Ordinal));
        AcceptedOperationalAdapters = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>(acceptedOperationalAdapters, StringComparer.Ordinal));
    }

    public IReadOnlyList<EntitlementPolicyCompatibilityIssue> Issues { get; }
    public IReadOnlyDictionary<string, PermissionCeilingValue> PermissionFallbacks { get; }
    public IReadOnlyDictionary<string, OperationalLimitValue> OperationalFallbacks { get; }
    public IReadOnlyDictionary<string, string> AcceptedPermissionAdapters { get; }
    public IReadOnlyDictionary<string, string> AcceptedOperationalAdapters { get; }
    /// <summary>
    /// A single hard-block issue makes the result not ready, and CanServeTraffic is simply its
    /// inverse. The degraded flag is computed separately, so a result can be both blocked and
    /// degraded. An empty issue list gives ready and not degraded.
    /// </summary>
    public bool RequiresReadinessBlock => Issues.Any(static item => item.Impact == EntitlementCompatibilityImpact.HardReadinessBlock);
    public bool CanServeTraffic => !RequiresReadinessBlock;
    public bool HasDegradedProductCapabilities => Issues.Any(static item => item.Impact == EntitlementCompatibilityImpact.DegradedProduct);
}

public sealed class EntitlementPolicyCompatibilityEvaluator
{
    /// <summary>
    /// Its Snapshot is read again on every evaluation pass, never cached by this class.
    /// </summary>
    private readonly EntitlementPolicyCatalog _runtimeCatalog;
    public EntitlementPolicyCompatibilityEvaluator(EntitlementPolicyCatalog runtimeCatalog) => _runtimeCatalog = runtimeCatalog ?? throw new ArgumentNullException(nameof(runtimeCatalog));

    /// <summary>
    /// A null adapters argument is treated as an empty set. Permission issues, including owner and
    /// cleanup ones, are added before operational ones, which fixes the order of Issues.
    /// </summary>
    public EntitlementPolicyCompatibilityResult Evaluate(EntitlementPolicyCatalogSnapshot referencedSnapshot, IEnumerable<ExactEntitlementDescriptorAdapter>? adapters = null)
    {
        ArgumentNullException.ThrowIfNull(referencedSnapshot);
        // Materialized once because the adapters are searched again for every unmatched
        // descriptor.
        var adapterArray = adapters?.ToArray() ?? Array.Empty<ExactEntitlementDescriptorAdapter>();
        // Throws before any collection is filled, so invalid adapters produce an exception and
        // never a partial result.
        ValidateAdapters(adapterArray);
        var issues = new List<EntitlementPolicyCompatibilityIssue>();
        var permissionFallbacks = new Dictionary<string, PermissionCeilingValue>(StringComparer.Ordinal);
        var operationalFallbacks = new Dictionary<string, OperationalLimitValue>(StringComparer.Ordinal);
        var acceptedPermissions = new Dictionary<string, string>(StringComparer.Ordinal);
        var acceptedOperational = new Dictionary<string, string>(StringComparer.Ordinal);
        EvaluatePermissions(referencedSnapshot, adapterArray, issues, permissionFallbacks, acceptedPermissions);
        EvaluateOperationalLimits(referencedSnapshot, adapterArray, issues, operationalFallbacks, acceptedOperational);
        return new EntitlementPolicyCompatibilityResult(issues, permissionFallbacks, operationalFallbacks, acceptedPermissions, acceptedOperational);
    }

    private void EvaluatePermissions(EntitlementPolicyCatalogSnapshot referencedSnapshot, IReadOnlyCollection<ExactEntitlementDescriptorAdapter> adapters, ICollection<EntitlementPolicyCompatibilityIssue> issues, IDictionary<string, PermissionCeilingValue> fallbacks, IDictionary<string, string> acceptedAdapters)
    {
        // ToDictionary throws if a snapshot lists the same capability key twice.
        var referenced = referencedSnapshot.AuthorizationSemantics.Capabilities.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var runtime = _runtimeCatalog.Snapshot.AuthorizationSemantics.Capabilities.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var mappedRuntimeKeys = new HashSet<string>(StringComparer.Ordinal);
        // Ordinal key order makes the issue order independent of the order in which the snapshot
        // lists descriptors.
        foreach (var source in referenced.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
        {
            if (runtime.TryGetValue(source.Key, out var target))
            {
                // A key present on both sides is judged only by fingerprint equality; any adapter
                // naming this source key is never consulted.
                if (!EntitlementDescriptorFingerprint.Permission(source).Equals(EntitlementDescriptorFingerprint.Permission(target), StringComparison.Ordinal)) AddPermissionIncompatibility(source, target, issues, fallbacks);
                continue;
            }
            // The adapter must match kind, source key and the current source fingerprint, and its
            // target must exist at runtime with the expected fingerprint. A stale fingerprint
            // leaves the descriptor unmatched. ValidateAdapters allows at most one adapter per
            // kind and source key, so SingleOrDefault cannot throw here.
            var adapter = adapters.SingleOrDefault(item => item.DescriptorKind == EntitlementDescriptorKind.PermissionCapability && item.SourceDescriptorKey == source.Key && item.SourceFingerprint == EntitlementDescriptorFingerprint.Permission(source) && runtime.TryGetValue(item.TargetDescriptorKey, out var candidate) && item.TargetFingerprint == EntitlementDescriptorFingerprint.Permission(candidate));
            if (adapter is not null)
            {
                // Recorded so the runtime pass below does not report the adapter's target as a new
                // descriptor.
                mappedRuntimeKeys.Add(adapter.TargetDescriptorKey);
                // Add cannot hit a duplicate, because each source key is visited once.
                acceptedAdapters.Add(adapter.SourceDescriptorKey, adapter.TargetDescriptorKey);
                continue;
            }
            // A controllable capability degrades the product and fails closed through an
            // Unavailable fallback. A non-controllable one blocks readiness and gets no fallback.
            var impact = source.EntitlementControllable ? EntitlementCompatibilityImpact.DegradedProduct : EntitlementCompatibilityImpact.HardReadinessBlock;
            issues.Add(new(source.EntitlementControllable ? "missing_product_permission_interpreter" : "missing_core_permission_interpreter", impact, EntitlementDescriptorKind.PermissionCapability, source.Key, "The referenced permission descriptor has no exact runtime interpreter or old-key adapter."));
            if (source.EntitlementControllable) fallbacks[source.Key] = PermissionCeilingValue.Unavailable;
        }
        // Second pass: runtime capabilities the older snapshot cannot describe, either directly or
        // through an adapter.
        foreach (var target in runtime.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
        {
            if (referenced.ContainsKey(target.Key) || mappedRuntimeKeys.Contains(target.Key)) continue;
            // Only a non-controllable key found in OrganizationBillingPermissionCapabilities is
            // tolerated, with no fallback entry. A controllable key in that set still goes to the
            // else branch.
            if (!target.EntitlementControllable && OrganizationBillingPermissionCapabilities.Contains(target.Key)) issues.Add(new("new_billing_permission_compatible", EntitlementCompatibilityImpact.CompatibleFallback, EntitlementDescriptorKind.PermissionCapability, target.Key, "Billing administration is code-owned and does not require an entitlement ceiling."));
            else
            {
                var impact = target.EntitlementControllable ? EntitlementCompatibilityImpact.DegradedProduct : EntitlementCompatibilityImpact.HardReadinessBlock;
                issues.Add(new(target.EntitlementControllable ? "new_product_permission_missing_from_snapshot" : "new_core_permission_missing_from_snapshot", impact, EntitlementDescriptorKind.PermissionCapability, target.Key, target.EntitlementControllable ? "The older snapshot has no ceiling for this product capability; it fails closed." : "The older snapshot cannot supply required non-controllable governance semantics."));
                if (target.EntitlementControllable) fallbacks[target.Key] = PermissionCeilingValue.Unavailable;
            }
        }
        // Runs last, so protected-owner and cleanup issues follow all permission issues.
        EvaluateCoreSnapshotSemantics(referencedSnapshot, adapters, issues);
    }

    private void AddPermissionIncompatibility(PermissionCapabilitySemanticsSnapshot source, PermissionCapabilitySemanticsSnapshot target, ICollection<EntitlementPolicyCompatibilityIssue> issues, IDictionary<string, PermissionCeilingValue> fallbacks)
    {
        // The change counts as a product change only when both sides are controllable. For
        // example, a controllable source with a non-controllable target gives a hard block and no
        // fallback.
        var product = source.EntitlementControllable && target.EntitlementControllable;
        issues.Add(new(product ? "incompatible_product_permission" : "incompatible_core_permission", product ? EntitlementCompatibilityImpact.DegradedProduct : EntitlementCompatibilityImpact.HardReadinessBlock, EntitlementDescriptorKind.PermissionCapability, source.Key, "A referenced permission descriptor changed semantics in place; a new key and exact adapter are required."));
        if (product) fallbacks[source.Key] = PermissionCeilingValue.Unavailable;
    }

    private void EvaluateCoreSnapshotSemantics(EntitlementPolicyCatalogSnapshot referencedSnapshot, IReadOnlyCollection<ExactEntitlementDescriptorAdapter> adapters, ICollection<EntitlementPolicyCompatibilityIssue> issues)
    {
        var referenced = referencedSnapshot.AuthorizationSemantics;
        var runtime = _runtimeCatalog.Snapshot.AuthorizationSemantics;
        // Any inequality here blocks readiness. The issue carries no descriptor kind and uses a
        // fixed key.
        if (referenced.ProtectedOwner != runtime.ProtectedOwner) issues.Add(new("incompatible_protected_owner_semantics", EntitlementCompatibilityImpact.HardReadinessBlock, null, "OrganizationOwner", "Protected-owner governance semantics are incompatible with the referenced snapshot."));
        var referencedCleanup = referenced.CleanupActions.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var runtimeCleanup = runtime.CleanupActions.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var mapped = new HashSet<string>(StringComparer.Ordinal);
        foreach (var source in referencedCleanup.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
        {
            // Cleanup actions with the same key are compared with the != operator rather than a
            // fingerprint. The adapter search below does use the Cleanup fingerprint.
            if (runtimeCleanup.TryGetValue(source.Key, out var target)) { if (source != target) AddCleanupHardBlock(source.Key, "incompatible_cleanup_semantics", issues); continue; }
            var adapter = adapters.SingleOrDefault(item => item.DescriptorKind == EntitlementDescriptorKind.CleanupAction && item.SourceDescriptorKey == source.Key && item.SourceFingerprint == EntitlementDescriptorFingerprint.Cleanup(source) && runtimeCleanup.TryGetValue(item.TargetDescriptorKey, out var candidate) && item.TargetFingerprint == EntitlementDescriptorFingerprint.Cleanup(candidate));
            // Cleanup has no degraded path: a missing interpreter, an in-place change and an
            // unknown new action all block readiness.
            if (adapter is null) AddCleanupHardBlock(source.Key, "missing_cleanup_interpreter", issues);
            else mapped.Add(adapter.TargetDescriptorKey);
        }
        // A runtime cleanup action that is neither referenced nor an adapter target is reported as
        // new.
        foreach (var target in runtimeCleanup.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
            if (!referencedCleanup.ContainsKey(target.Key) && !mapped.Contains(target.Key)) AddCleanupHardBlock(target.Key, "new_cleanup_missing_from_snapshot", issues);
    }
    private static void AddCleanupHardBlock(string key, string code, ICollection<EntitlementPolicyCompatibilityIssue> issues) => issues.Add(new(code, EntitlementCompatibilityImpact.HardReadinessBlock, EntitlementDescriptorKind.CleanupAction, key, "Non-controllable cleanup semantics require an exact runtime interpreter."));

    private void EvaluateOperationalLimits(EntitlementPolicyCatalogSnapshot referencedSnapshot, IReadOnlyCollection<ExactEntitlementDescriptorAdapter> adapters, ICollection<EntitlementPolicyCompatibilityIssue> issues, IDictionary<string, OperationalLimitValue> fallbacks, IDictionary<string, string> acceptedAdapters)
    {
        var referenced = referencedSnapshot.OperationalLimits.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var runtime = _runtimeCatalog.Snapshot.OperationalLimits.ToDictionary(static item => item.Key, StringComparer.Ordinal);
        var mapped = new HashSet<string>(StringComparer.Ordinal);
        foreach (var source in referenced.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
        {
            // Operational descriptors also have no degraded path: a changed fingerprint under the
            // same key blocks readiness.
            if (runtime.TryGetValue(source.Key, out var target)) { if (EntitlementDescriptorFingerprint.Operational(source) != EntitlementDescriptorFingerprint.Operational(target)) AddOperationalHardBlock(source.Key, "incompatible_operational_descriptor", issues); continue; }
            var adapter = adapters.SingleOrDefault(item => item.DescriptorKind == EntitlementDescriptorKind.OperationalLimit && item.SourceDescriptorKey == source.Key && item.SourceFingerprint == EntitlementDescriptorFingerprint.Operational(source) && runtime.TryGetValue(item.TargetDescriptorKey, out var candidate) && item.TargetFingerprint == EntitlementDescriptorFingerprint.Operational(candidate));
            // Mirrors the permission branch: the target is marked as mapped and the key pairing is
            // exposed in AcceptedOperationalAdapters.
            if (adapter is not null) { mapped.Add(adapter.TargetDescriptorKey); acceptedAdapters.Add(adapter.SourceDescriptorKey, adapter.TargetDescriptorKey); continue; }
            AddOperationalHardBlock(source.Key, "missing_operational_descriptor_interpreter", issues);
        }
        foreach (var target in runtime.Values.OrderBy(static item => item.Key, StringComparer.Ordinal))
        {
            if (referenced.ContainsKey(target.Key) || mapped.Contains(target.Key)) continue;
            // Only new runtime descriptors reach this point. Their definitions are looked up in
            // the runtime catalog's operational limits, not in the snapshot.
            var definition = _runtimeCatalog.OperationalLimits.GetRequired(target.Key);
            // Both conditions are required: a definition that claims a safe fallback but has a
            // null value still blocks readiness.
            if (definition.HasSafeOldSnapshotFallback && definition.OldSnapshotFallback is not null)
            {
                // The fallback value is applied, and an issue is still recorded so callers can see
                // that it was used.
                fallbacks[target.Key] = definition.OldSnapshotFallback;
                issues.Add(new("operational_old_snapshot_fallback_applied", EntitlementCompatibilityImpact.CompatibleFallback, EntitlementDescriptorKind.OperationalLimit, target.Key, "The new operational descriptor uses its explicit safe typed old-snapshot fallback."));
            }
            else AddOperationalHardBlock(target.Key, "unsafe_new_operational_descriptor", issues);
        }
    }
    private static void AddOperationalHardBlock(string key, string code, ICollection<EntitlementPolicyCompatibilityIssue> issues) => issues.Add(new(code, EntitlementCompatibilityImpact.HardReadinessBlock, EntitlementDescriptorKind.OperationalLimit, key, "Operational semantics require an exact adapter or an explicit safe typed old-snapshot fallback."));

    private static void ValidateAdapters(IReadOnlyCollection<ExactEntitlementDescriptorAdapter> adapters)
    {
        // Grouping includes the descriptor kind. Two PermissionCapability adapters from the same
        // source key throw, but one PermissionCapability and one OperationalLimit adapter from
        // that key are allowed.
        if (adapters.GroupBy(static item => (item.DescriptorKind, item.SourceDescriptorKey)).Any(static group => group.Count() > 1)) throw new ArgumentException("Only one exact adapter may claim a source descriptor.", nameof(adapters));
        // Prevents two referenced descriptors of one kind from mapping onto the same runtime
        // descriptor.
        if (adapters.GroupBy(static item => (item.DescriptorKind, item.TargetDescriptorKey)).Any(static group => group.Count() > 1)) throw new ArgumentException("Only one exact adapter may target a runtime descriptor.", nameof(adapters));
    }
}
