/*
 * Validates and normalizes an entitlement definition's ID, machine key, display name and
 * description in one private constructor. CreateCustom reaches that constructor for custom
 * definitions, and the internal CreateSeed reaches it for seeded ones; each factory fixes the
 * provenance.
 */
using System.Text.RegularExpressions;
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entitlements;

/// <summary>Stable entitlement definition identity; display text never grants access.</summary>
public sealed class EntitlementDefinitionIdentity
{
    /// <summary>
    /// A lowercase letter followed by 2 to 63 lowercase letters, digits or hyphens, so 3 to 64
    /// characters in total: "pixatlas-pro" matches, while "ab" and "Pro" do not.
    /// </summary>
    private static readonly Regex MachineKeyPattern = new("^[a-z][a-z0-9-]{2,63}$",
        RegexOptions.Compiled | RegexOptions.CultureInvariant);

    private EntitlementDefinitionIdentity(
        Guid id, string key, string displayName, string? description,
        EntitlementDefinitionProvenance provenance)
    {
        if (id == Guid.Empty)
        {
            throw new ArgumentException("Entitlement definition ID is required.", nameof(id));
        }
        // A null key becomes an empty string, which fails the pattern and raises the same
        // ArgumentException; trimming happens first, so " pixatlas " is stored as "pixatlas".
        var normalizedKey = key?.Trim() ?? string.Empty;
        if (!MachineKeyPattern.IsMatch(normalizedKey))
        {
            throw new ArgumentException(
                "Entitlement definition keys must be stable lowercase machine identifiers.", nameof(key));
        }
        var normalizedName = displayName?.Trim() ?? string.Empty;
        // Length is measured after trimming, so a whitespace-only name has length 0 and is
        // rejected.
        if (normalizedName.Length is < 1 or > 120)
        {
            throw new ArgumentException(
                "Entitlement definition display name must be 1-120 characters.", nameof(displayName));
        }
        Id = id;
        Key = normalizedKey;
        DisplayName = normalizedName;
        // A blank or whitespace-only description is stored as null rather than an empty string.
        Description = string.IsNullOrWhiteSpace(description) ? null : description.Trim();
        Provenance = provenance;
    }

    public Guid Id { get; }
    public string Key { get; }
    public string DisplayName { get; }
    public string? Description { get; }
    public EntitlementDefinitionProvenance Provenance { get; }

    public static EntitlementDefinitionIdentity CreateCustom(
        Guid id, string key, string displayName, string? description = null) =>
        new(id, key, displayName, description, EntitlementDefinitionProvenance.Custom);

    internal static EntitlementDefinitionIdentity CreateSeed(Guid id, string key, string displayName) =>
        new(id, key, displayName, null, EntitlementDefinitionProvenance.Seeded);
}
