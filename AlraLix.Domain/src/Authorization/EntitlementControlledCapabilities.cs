/*
 * Checks an entitlement policy version's permission ceilings and operational limits against a
 * catalog. It also lets a mutable draft collect those rows and freeze them into a published
 * policy. The draft rejects unknown or unacceptable values as each one is set, then passes its
 * rows to the matrix validator. The validator reports duplicates, unknown keys, bad values and
 * missing required rows as errors, and combinations that may not take effect as warnings. Publish
 * succeeds only when validation finds no errors, and the published policy keeps the catalog
 * snapshot with its rows sorted by key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AlraLix.Domain.Authorization;

/// <summary>
/// Validates policy-version rows against a semantic catalog snapshot only.
/// </summary>
public sealed class EntitlementPolicyMatrixValidator
{
    /// <summary>
    /// Catalog that every check reads; it supplies the known capabilities and limit descriptors and
    /// decides which rows are required.
    /// </summary>
    private readonly EntitlementPolicyCatalog _catalog;

    public EntitlementPolicyMatrixValidator(EntitlementPolicyCatalog catalog)
    {
        _catalog = catalog ?? throw new ArgumentNullException(nameof(catalog));
    }

    public EntitlementPolicyValidationResult Validate(
        IEnumerable<EntitlementPermissionCeiling> permissionCeilings,
        IEnumerable<EntitlementOperationalLimit> operationalLimits)
    {
        // Both inputs are materialized once, so each check below reads the same rows; a null
        // sequence throws rather than counting as empty.
        var ceilingRows = permissionCeilings?.ToArray() ?? throw new ArgumentNullException(nameof(permissionCeilings));
        var limitRows = operationalLimits?.ToArray() ?? throw new ArgumentNullException(nameof(operationalLimits));

        // Issues accumulate in call order: ceiling errors, then limit errors, then dependency
        // warnings, then the rendering-path warning. Warnings are still computed when errors
        // exist.
        var issues = new List<EntitlementPolicyValidationIssue>();
        ValidatePermissionCeilings(ceilingRows, issues);
        ValidateOperationalLimits(limitRows, issues);
        AddIneffectiveCombinationWarnings(ceilingRows, issues);
        AddIneffectiveRenderingPathWarning(ceilingRows, issues);

        return new EntitlementPolicyValidationResult(new ReadOnlyCollection<EntitlementPolicyValidationIssue>(issues));
    }

    private void ValidatePermissionCeilings(
        IReadOnlyCollection<EntitlementPermissionCeiling> ceilings,
        ICollection<EntitlementPolicyValidationIssue> issues)
    {
        // A key repeated any number of times yields one duplicate error. Keys compare ordinally,
        // so 'JobsEnqueue' and 'jobsenqueue' are different capabilities.
        foreach (var duplicate in ceilings
            .GroupBy(item => item.CapabilityKey, StringComparer.Ordinal)
            .Where(group => group.Count() > 1))
        {
            AddError(issues, "duplicate_permission_ceiling", duplicate.Key, "Permission ceiling is duplicated.");
        }

        // Only the first row for each key is checked further, so a duplicate carrying a bad value
        // adds no value error of its own.
        var byCapability = ceilings
            .GroupBy(item => item.CapabilityKey, StringComparer.Ordinal)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.Ordinal);

        foreach (var supplied in byCapability.Values)
        {
            // Checks stop at the first failure for each row, in this order: unknown key, then not
            // controllable, then a value outside the descriptor's allowed ceiling set.
            if (!_catalog.PermissionCapabilities.TryGet(supplied.CapabilityKey, out var descriptor))
            {
                AddError(issues, "unknown_permission_capability", supplied.CapabilityKey, "Permission capability is unknown.");
                continue;
            }

            if (!descriptor.EntitlementControllable)
            {
                AddError(issues, "non_controllable_permission_ceiling", supplied.CapabilityKey, "Non-entitlement-controllable capabilities cannot have policy rows.");
                continue;
            }

            if (!descriptor.ValidCeilingValues.Contains(supplied.Value))
            {
                AddError(issues, "invalid_permission_ceiling_value", supplied.CapabilityKey, $"Ceiling value '{supplied.Value}' is invalid for this capability.");
            }
        }

        // Coverage runs from the catalog side: a controllable capability with no row is an error,
        // while non-controllable capabilities need no row and may not have one.
        foreach (var required in _catalog.PermissionCapabilities.Capabilities
            .Where(item => item.EntitlementControllable))
        {
            if (!byCapability.ContainsKey(required.Key))
            {
                AddError(issues, "missing_permission_ceiling", required.Key, "Published versions require one ceiling for every controllable capability.");
            }
        }
    }

    private void ValidateOperationalLimits(
        IReadOnlyCollection<EntitlementOperationalLimit> limits,
        ICollection<EntitlementPolicyValidationIssue> issues)
    {
        // Limit duplicates follow the same rule as ceilings: one error per repeated key, and only
        // the first row is range-checked.
        foreach (var duplicate in limits
            .GroupBy(item => item.DescriptorKey, StringComparer.Ordinal)
            .Where(group => group.Count() > 1))
        {
            AddError(issues, "duplicate_operational_limit", duplicate.Key, "Operational limit is duplicated.");
        }

        var byDescriptor = limits
            .GroupBy(item => item.DescriptorKey, StringComparer.Ordinal)
            .ToDictionary(group => group.Key, group => group.First(), StringComparer.Ordinal);

        foreach (var supplied in byDescriptor.Values)
        {
            if (!_catalog.OperationalLimits.TryGet(supplied.DescriptorKey, out var descriptor))
            {
                AddError(issues, "unknown_operational_limit", supplied.DescriptorKey, "Operational limit descriptor is unknown.");
                continue;
            }

            // Range rules live in the descriptor's Accepts, the same check the draft applies when
            // a limit is set.
            if (!descriptor.Accepts(supplied.Value))
            {
                AddError(issues, "invalid_operational_limit_value", supplied.DescriptorKey, "Operational limit value is outside the descriptor's typed range.");
            }
        }

        // Every catalog descriptor is required here, unlike ceilings, where only controllable
        // capabilities are.
        foreach (var required in _catalog.OperationalLimits.Descriptors)
        {
            if (!byDescriptor.ContainsKey(required.Key))
            {
                AddError(issues, "missing_operational_limit", required.Key, "Published versions require every operational limit.");
            }
        }
    }

    private void AddIneffectiveCombinationWarnings(
        IReadOnlyCollection<EntitlementPermissionCeiling> ceilings,
        ICollection<EntitlementPolicyValidationIssue> issues)
    {
        // Built from the raw rows, so for a duplicated key the first row's value is used, matching
        // the rows the errors above checked.
        var supplied = ceilings
            .GroupBy(item => item.CapabilityKey, StringComparer.Ordinal)
            .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.Ordinal);

        // Only controllable capabilities whose supplied ceiling is not Unavailable are checked; a
        // capability that is switched off cannot be made ineffective by its gates or dependencies.
        foreach (var descriptor in _catalog.PermissionCapabilities.Capabilities
            .Where(item => item.EntitlementControllable &&
                supplied.TryGetValue(item.Key, out var value) &&
                value != PermissionCeilingValue.Unavailable))
        {
            foreach (var rule in descriptor.GateRules)
            {
                // Gate requirements map to the capability keys of the view ceilings; a requirement
                // outside the three listed gives null and is skipped.
                var gateKey = rule.Requirement switch
                {
                    PermissionGateRequirement.OrganizationView => "OrganizationView",
                    PermissionGateRequirement.ClusterView => "ClusterView",
                    PermissionGateRequirement.LocationView => "LocationView",
                    _ => null
                };

                // A gate with no supplied row raises no warning. Example: a gate needing Read with
                // OrganizationView set to Write passes, because Read accepts a higher ceiling.
                if (gateKey is not null && supplied.TryGetValue(gateKey, out var gateValue) &&
                    !CeilingSatisfies(gateValue, rule.MinimumValue.Value))
                {
                    AddWarning(issues, "ineffective_visibility_gate", descriptor.Key, $"Configured ceiling may be ineffective because '{gateKey}' is below '{rule.MinimumValue}'.");
                }
            }

            foreach (var dependency in descriptor.CapabilityDependencies)
            {
                // Dependencies work the same way, with the required capability and minimum taken
                // from the dependency itself; an absent required row adds no warning.
                if (supplied.TryGetValue(dependency.RequiredCapabilityKey, out var requiredValue) &&
                    !CeilingSatisfies(requiredValue, dependency.RequiredMinimumValue))
                {
                    AddWarning(issues, "ineffective_capability_dependency", descriptor.Key, $"Configured ceiling may be ineffective because '{dependency.RequiredCapabilityKey}' " +
                        $"is below '{dependency.RequiredMinimumValue}'.");
                }
            }
        }
    }

    private static void AddIneffectiveRenderingPathWarning(
        IReadOnlyCollection<EntitlementPermissionCeiling> ceilings,
        ICollection<EntitlementPolicyValidationIssue> issues)
    {
        var supplied = ceilings
            .GroupBy(item => item.CapabilityKey, StringComparer.Ordinal)
            .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.Ordinal);

        // Only a JobsEnqueue ceiling of exactly Allow triggers this check; any other value, or no
        // row, returns with no warning.
        if (!supplied.TryGetValue("JobsEnqueue", out var jobs) || jobs != PermissionCeilingValue.Allow)
        {
            return;
        }

        var requirements = new[]
        {
            ("PipelineScriptsRead", PermissionAssignmentValue.Allow),
            ("PipelineScriptsExecute", PermissionAssignmentValue.Allow),
            ("LocationBundles", PermissionAssignmentValue.Write)
        };

        // A requirement counts as missing when its row is absent or below the minimum. Example:
        // PipelineScriptsRead Allow, PipelineScriptsExecute absent and LocationBundles Allow give
        // two entries, since Write is met only by Write.
        var missing = requirements
            .Where(requirement => !supplied.TryGetValue(requirement.Item1, out var value) ||
                !CeilingSatisfies(value, requirement.Item2))
            .Select(requirement => $"'{requirement.Item1}' below '{requirement.Item2}'")
            .ToArray();

        if (missing.Length > 0)
        {
            // All shortfalls go into a single warning keyed to JobsEnqueue rather than one warning
            // per requirement.
            AddWarning(issues, "ineffective_rendering_path", "JobsEnqueue", "Configured rendering path may be ineffective because " +
                string.Join(", ", missing) + ".");
        }
    }

    /// <summary>
    /// Write is satisfied only by Write and Allow only by Allow; only Read accepts a higher ceiling
    /// (Write or Allow). Any other required value is never satisfied.
    /// </summary>
    private static bool CeilingSatisfies(PermissionCeilingValue ceiling, PermissionAssignmentValue required) =>
        required switch
        {
            PermissionAssignmentValue.Allow => ceiling == PermissionCeilingValue.Allow,
            PermissionAssignmentValue.Read => ceiling is PermissionCeilingValue.Read or PermissionCeilingValue.Write or PermissionCeilingValue.Allow,
            PermissionAssignmentValue.Write => ceiling == PermissionCeilingValue.Write,
            _ => false
        };

    private static void AddError(ICollection<EntitlementPolicyValidationIssue> issues, string code, string key, string message) =>
        issues.Add(new EntitlementPolicyValidationIssue(code, EntitlementPolicyValidationSeverity.Error, key, message));

    private static void AddWarning(ICollection<EntitlementPolicyValidationIssue> issues, string code, string key, string message) =>
        issues.Add(new EntitlementPolicyValidationIssue(code, EntitlementPolicyValidationSeverity.Warning, key, message));
}

/// <summary>
/// Mutable, keyed builder for one version's rows. It holds at most one ceiling and one limit per
/// key, so its own output never triggers the duplicate checks.
/// </summary>
public sealed class EntitlementVersionDraftPolicy
{
    private readonly EntitlementPolicyCatalog _catalog;
    private readonly Dictionary<string, PermissionCeilingValue> _ceilings =
        new(StringComparer.Ordinal);
    private readonly Dictionary<string, OperationalLimitValue> _limits =
        new(StringComparer.Ordinal);

    public EntitlementVersionDraftPolicy(EntitlementPolicyCatalog catalog)
    {
        _catalog = catalog ?? throw new ArgumentNullException(nameof(catalog));
    }

    public void SetPermissionCeiling(
        string capabilityKey,
        PermissionCeilingValue value)
    {
        // Invalid input throws here instead of becoming a validation issue, so the draft holds
        // only values the catalog accepted when they were set.
        var descriptor = _catalog.PermissionCapabilities.GetRequired(
            capabilityKey);
        if (!descriptor.EntitlementControllable ||
            !descriptor.ValidCeilingValues.Contains(value))
        {
            throw new ArgumentException(
                $"Capability '{capabilityKey}' does not accept ceiling '{value}'.",
                nameof(value));
        }

        // Stored under the catalog's key; setting the same key again replaces the earlier value.
        _ceilings[descriptor.Key] = value;
    }

    /// <summary>
    /// Removal uses the caller's key as given, with ordinal matching, and returns false when
    /// nothing was stored. Removing a controllable ceiling makes Validate report it as missing.
    /// </summary>
    public bool RemovePermissionCeiling(string capabilityKey) =>
        _ceilings.Remove(capabilityKey);

    public void SetOperationalLimit(
        string descriptorKey,
        OperationalLimitValue value)
    {
        var descriptor = _catalog.OperationalLimits.GetRequired(descriptorKey);
        if (!descriptor.Accepts(value))
        {
            throw new ArgumentException(
                $"Descriptor '{descriptorKey}' does not accept the supplied value.",
                nameof(value));
        }

        _limits[descriptor.Key] = value;
    }

    public bool RemoveOperationalLimit(string descriptorKey) =>
        _limits.Remove(descriptorKey);

    /// <summary>
    /// A fresh validator runs over the current rows on each call, so the result reflects edits made
    /// since the last call.
    /// </summary>
    public EntitlementPolicyValidationResult Validate() =>
        new EntitlementPolicyMatrixValidator(_catalog).Validate(
            _ceilings.Select(item => new EntitlementPermissionCeiling(item.Key, item.Value)),
            _limits.Select(item => new EntitlementOperationalLimit(item.Key, item.Value)));

    public PublishedEntitlementVersionPolicy Publish()
    {
        // Validation runs again here so that missing rows are enforced at publish time; warnings
        // alone do not block publishing.
        var result = Validate();
        if (!result.IsValid)
        {
            // Only the errors travel with the exception.
            throw new EntitlementPolicyValidationException(result.Errors);
        }

        // The rows are projected and copied into arrays by the published policy's constructor, so
        // later draft edits do not change the published lists.
        return new PublishedEntitlementVersionPolicy(
            _catalog.Snapshot,
            _ceilings.Select(item => new EntitlementPermissionCeiling(
                item.Key,
                item.Value)),
            _limits.Select(item => new EntitlementOperationalLimit(
                item.Key,
                item.Value)));
    }
}

/// <summary>
/// Immutable result of a successful publish. The internal constructor keeps creation inside this
/// assembly, and the caller shown here is the draft's Publish.
/// </summary>
public sealed class PublishedEntitlementVersionPolicy
{
    internal PublishedEntitlementVersionPolicy(
        EntitlementPolicyCatalogSnapshot catalogSnapshot,
        IEnumerable<EntitlementPermissionCeiling> permissionCeilings,
        IEnumerable<EntitlementOperationalLimit> operationalLimits)
    {
        CatalogSnapshot = catalogSnapshot;
        // Ordinal sorting by key gives a stable order regardless of the draft dictionary's
        // enumeration order.
        PermissionCeilings = new ReadOnlyCollection<EntitlementPermissionCeiling>(
            permissionCeilings
                .OrderBy(item => item.CapabilityKey, StringComparer.Ordinal)
                .ToArray());
        OperationalLimits = new ReadOnlyCollection<EntitlementOperationalLimit>(
            operationalLimits
                .OrderBy(
                    item => item.DescriptorKey,
                    StringComparer.Ordinal)
                .ToArray());
    }

    public EntitlementPolicyCatalogSnapshot CatalogSnapshot { get; }

    public IReadOnlyList<EntitlementPermissionCeiling> PermissionCeilings { get; }

    public IReadOnlyList<EntitlementOperationalLimit> OperationalLimits { get; }
}

public sealed class EntitlementPolicyValidationException : InvalidOperationException
{
    public EntitlementPolicyValidationException(
        IReadOnlyList<EntitlementPolicyValidationIssue> errors)
        : base($"Entitlement policy is invalid ({errors.Count} error(s)).")
    {
        Errors = errors;
    }

    public IReadOnlyList<EntitlementPolicyValidationIssue> Errors { get; }
}
