/*
 * Defines bounded limit policies and holds them in a fixed catalog, plus an exception for a
 * reached member cap. Each descriptor sets a key, unit, scope, reset boundary, accounting mode, an
 * inclusive finite range, whether unlimited is allowed and an optional fallback value, and checks
 * all of these in its constructor. Accepts tests a candidate value against the range and the
 * unlimited flag, and Validate uses it on the fallback. The catalog rejects duplicate keys, sorts
 * descriptors by key and looks them up by exact ordinal key.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace AlraLix.Domain.Authorization;

/// <summary>Immutable, bounded, storage-independent policy descriptor. It carries no current value.</summary>
public sealed class OperationalLimitDescriptor
{
    /// <summary>
    /// Allows an uppercase ASCII letter followed by 2 to 99 ASCII letters or digits, so keys are 3
    /// to 100 characters: "JobsPerUtcMonth" matches, while "Ab" or "jobs" do not.
    /// </summary>
    private static readonly Regex StableKeyPattern = new(
        "^[A-Z][A-Za-z0-9]{2,99}$",
        RegexOptions.CultureInvariant | RegexOptions.Compiled);
    public OperationalLimitDescriptor(string key, OperationalLimitUnit unit, OperationalLimitScope scope,
        OperationalLimitResetBoundary resetBoundary, OperationalLimitAccounting accounting,
        long minimumFiniteValue, long maximumFiniteValue, bool supportsUnlimited, OperationalLimitValue oldSnapshotFallback)
    {
        // A null key becomes empty and then fails the key pattern in Validate; surrounding
        // whitespace is trimmed before the check.
        Key = key?.Trim() ?? string.Empty; Unit = unit; Scope = scope;
        ResetBoundary = resetBoundary; Accounting = accounting;
        MinimumFiniteValue = minimumFiniteValue; MaximumFiniteValue = maximumFiniteValue;
        SupportsUnlimited = supportsUnlimited; OldSnapshotFallback = oldSnapshotFallback;
        // Runs only after every property is set, because Validate reads the range through Accepts.
        Validate();
    }
    public string Key { get; }
    public OperationalLimitUnit Unit { get; }
    public OperationalLimitScope Scope { get; }
    public OperationalLimitResetBoundary ResetBoundary { get; }
    public OperationalLimitAccounting Accounting { get; }
    public long MinimumFiniteValue { get; }
    public long MaximumFiniteValue { get; }
    public bool SupportsUnlimited { get; }
    public OperationalLimitValue OldSnapshotFallback { get; }
    /// <summary>
    /// False when the fallback is null or of the Unlimited kind.
    /// </summary>
    public bool HasSafeOldSnapshotFallback =>
        OldSnapshotFallback is { Kind: OperationalLimitValueKind.Finite };
    public bool Accepts(OperationalLimitValue value)
    {
        ArgumentNullException.ThrowIfNull(value);
        // Finite needs a value inside the inclusive range: with 0..10, 10 passes and 11 fails.
        // Unlimited needs SupportsUnlimited and no finite value. Any other kind is rejected.
        return value.Kind switch
        {
            OperationalLimitValueKind.Finite => value.FiniteValue is { } finite
                && finite >= MinimumFiniteValue && finite <= MaximumFiniteValue,
            OperationalLimitValueKind.Unlimited => SupportsUnlimited && value.FiniteValue is null,
            _ => false,
        };
    }
    private void Validate()
    {
        if (!StableKeyPattern.IsMatch(Key)) throw new ArgumentException(
            "Operational descriptor keys must be stable PascalCase identifiers.", nameof(Key));
        // A range where the minimum equals the maximum is allowed.
        if (MinimumFiniteValue < 0 || MaximumFiniteValue < MinimumFiniteValue)
            throw new ArgumentException($"Operational descriptor '{Key}' has an invalid finite range.");
        // Catches integers cast to an enum type that match no declared member.
        if (!Enum.IsDefined(typeof(OperationalLimitUnit), Unit) || !Enum.IsDefined(typeof(OperationalLimitScope), Scope)
            || !Enum.IsDefined(typeof(OperationalLimitResetBoundary), ResetBoundary)
            || !Enum.IsDefined(typeof(OperationalLimitAccounting), Accounting))
            throw new ArgumentException($"Operational descriptor '{Key}' has invalid typed semantics.");
        // A null fallback is allowed here and skips the check, since Accepts throws on null.
        if (OldSnapshotFallback is not null && !Accepts(OldSnapshotFallback))
            throw new ArgumentException($"Operational descriptor '{Key}' has an invalid old-snapshot fallback.");
    }
}

/// <summary>Deterministic catalog of operational limit descriptors.</summary>
public sealed class OperationalLimitCatalog
{
    private readonly IReadOnlyDictionary<string, OperationalLimitDescriptor> _byKey;
    public OperationalLimitCatalog(IEnumerable<OperationalLimitDescriptor> descriptors)
    {
        // Reads the sequence once so the uniqueness check and the sorting see the same items.
        var items = descriptors?.ToArray() ?? throw new ArgumentNullException(nameof(descriptors));
        // Keys are compared ordinally, so keys that differ only in case count as distinct.
        if (items.Select(item => item.Key).Distinct(StringComparer.Ordinal).Count() != items.Length)
            throw new ArgumentException("Operational descriptor keys must be unique.", nameof(descriptors));
        // Sorting by ordinal key keeps the order the same whatever the input order.
        Descriptors = new ReadOnlyCollection<OperationalLimitDescriptor>(
            items.OrderBy(item => item.Key, StringComparer.Ordinal).ToArray());
        _byKey = new ReadOnlyDictionary<string, OperationalLimitDescriptor>(
            Descriptors.ToDictionary(item => item.Key, StringComparer.Ordinal));
    }
    public IReadOnlyList<OperationalLimitDescriptor> Descriptors { get; }
    /// <summary>
    /// Only an exact, case-sensitive ordinal match is found.
    /// </summary>
    public bool TryGet(string? key, out OperationalLimitDescriptor descriptor) => _byKey.TryGetValue(key!, out descriptor!);
    public OperationalLimitDescriptor GetRequired(string key) => TryGet(key, out var descriptor)
        ? descriptor : throw new KeyNotFoundException($"Unknown operational limit descriptor '{key}'.");
    /// <summary>
    /// Built once for the type, so each entry is validated on first use. All seven accept 0 to
    /// long.MaxValue or unlimited. Only MaxMembersPerOrganization falls back to long.MaxValue; the
    /// rest fall back to 0.
    /// </summary>
    public static OperationalLimitCatalog Current { get; } = new([
        new("JobsPerUtcMonth", OperationalLimitUnit.Count, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.UtcCalendarMonth, OperationalLimitAccounting.AcceptedLogicalJobs,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
        new("JobsPerOrganizationLifetime", OperationalLimitUnit.Count, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.AcceptedLogicalJobs,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
        new("MaxClustersPerOrganization", OperationalLimitUnit.Count, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.CurrentDurableResourcesAndActiveReservations,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
        new("MaxLocationsPerOrganization", OperationalLimitUnit.Count, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.CurrentDurableResourcesAndActiveReservations,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
        new("MaxMembersPerOrganization", OperationalLimitUnit.Count, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.CurrentDurableResourcesAndActiveReservations,
            0, long.MaxValue, true, OperationalLimitValue.Finite(long.MaxValue)),
        new("DefaultDocumentStorageBytes", OperationalLimitUnit.Bytes, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.DurableBytesAndActiveReservations,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
        new("DefaultBundleStorageBytes", OperationalLimitUnit.Bytes, OperationalLimitScope.Organization,
            OperationalLimitResetBoundary.None, OperationalLimitAccounting.DurableBytesAndActiveReservations,
            0, long.MaxValue, true, OperationalLimitValue.Finite(0)),
    ]);
}

/// <summary>Focused deterministic member-cap rejection for durable first-member creation.</summary>
public sealed class OrganizationMemberLimitExceededException(
    Guid organizationId, long effectiveLimit, long currentCount)
    : Exception($"Organization member limit of {effectiveLimit} has been reached.")
{
    public const string ErrorCode = "organization_member_limit_exceeded";
    /// <summary>
    /// Construction throws unless the id is non-empty, the limit is non-negative and the count has
    /// reached the limit: limit 5 with count 5 or 6 is accepted, count 4 throws.
    /// </summary>
    public Guid OrganizationId { get; } = organizationId == Guid.Empty || effectiveLimit < 0 || currentCount < effectiveLimit
        ? throw new ArgumentException("Organization member capacity conflict values are invalid.") : organizationId;
    public long EffectiveLimit { get; } = effectiveLimit;
    public long CurrentCount { get; } = currentCount;
}
