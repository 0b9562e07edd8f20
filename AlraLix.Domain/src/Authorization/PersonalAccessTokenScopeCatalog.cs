/*
 * Builds the capabilities a personal access token may be scoped to from
 * PermissionCapabilityCatalog.Current, leaving out PersonalAccessTokensUse, and answers lookups by
 * key. CreateCurrent runs once to fill the static Current; the private constructor sorts
 * descriptors ordinally, rejects duplicate keys and indexes them by exact, case-sensitive key.
 * TryGet, GetRequired and AcceptsMaximum all read that one index.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed class PersonalAccessTokenScopeCatalog
{
    private readonly IReadOnlyDictionary<string, PersonalAccessTokenCapabilityScopeDescriptor> _byKey;
    private PersonalAccessTokenScopeCatalog(
        string permissionCatalogIdentity,
        int permissionCatalogSchemaVersion,
        IEnumerable<PersonalAccessTokenCapabilityScopeDescriptor> descriptors)
    {
        PermissionCatalogIdentity = permissionCatalogIdentity;
        PermissionCatalogSchemaVersion = permissionCatalogSchemaVersion;
        // Ordinal sort gives Capabilities a fixed order whatever order the descriptors arrive in.
        var ordered = descriptors.OrderBy(item => item.CapabilityKey, StringComparer.Ordinal).ToArray();
        // Two descriptors with the same key, such as two named JobsView, throw here with a clear
        // message before ToDictionary would fail.
        if (ordered.Select(item => item.CapabilityKey).Distinct(StringComparer.Ordinal).Count() != ordered.Length)
        {
            throw new ArgumentException("PAT capability scope keys must be unique.", nameof(descriptors));
        }

        Capabilities = new ReadOnlyCollection<PersonalAccessTokenCapabilityScopeDescriptor>(ordered);
        _byKey = new ReadOnlyDictionary<string, PersonalAccessTokenCapabilityScopeDescriptor>(
            ordered.ToDictionary(item => item.CapabilityKey, StringComparer.Ordinal));
    }

    public string PermissionCatalogIdentity { get; }
    public int PermissionCatalogSchemaVersion { get; }
    public IReadOnlyList<PersonalAccessTokenCapabilityScopeDescriptor> Capabilities { get; }
    public bool TryGet(string capabilityKey, out PersonalAccessTokenCapabilityScopeDescriptor descriptor)
        => _byKey.TryGetValue(capabilityKey, out descriptor!);

    public PersonalAccessTokenCapabilityScopeDescriptor GetRequired(string capabilityKey)
        => TryGet(capabilityKey, out var descriptor)
            ? descriptor
            : throw new KeyNotFoundException($"Unknown or ineligible PAT capability scope '{capabilityKey}'.");

    /// <summary>
    /// False for an unknown key and for a value outside the descriptor's list; descriptors never
    /// contain None, so a None maximum is always rejected.
    /// </summary>
    public bool AcceptsMaximum(string capabilityKey, PermissionAssignmentValue maximum)
        => TryGet(capabilityKey, out var descriptor) && descriptor.ValidMaximumValues.Contains(maximum);

    private static PersonalAccessTokenScopeCatalog CreateCurrent()
    {
        var catalog = PermissionCapabilityCatalog.Current;
        // None is stripped from each capability's valid values; a capability whose only valid
        // value is None would leave an empty list and make the descriptor constructor throw.
        var descriptors = catalog.Capabilities
            .Where(capability => !string.Equals(capability.Key, PermissionCapabilities.PersonalAccessTokensUse, StringComparison.Ordinal))
            .Select(capability => new PersonalAccessTokenCapabilityScopeDescriptor(
                capability.Key,
                capability.ValidAssignmentValues.Where(value => value != PermissionAssignmentValue.None)))
            .ToArray();
        return new PersonalAccessTokenScopeCatalog(catalog.Identity, catalog.SchemaVersion, descriptors);
    }

    /// <summary>
    /// Set once when the type initializes, so an exception in CreateCurrent surfaces as a type
    /// initialization error on first use.
    /// </summary>
    public static PersonalAccessTokenScopeCatalog Current { get; } = CreateCurrent();
}
