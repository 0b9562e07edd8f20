/*
 * Holds the seeded entitlement keys and a read-only list of five seeded definitions. Each
 * definition is built through CreateSeed from a fixed ID, one of the key constants and a display
 * name.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Entitlements;

/// <summary>Immutable product-shaped seed definitions; no assignment or versions are created here.</summary>
public static class EntitlementDefinitionSeeds
{
    public const string PixAtlasLiteKey = "pixatlas-lite";
    public const string PixAtlasKey = "pixatlas";
    public const string PixAtlasProKey = "pixatlas-pro";
    public const string PixAtlasUnlimitedKey = "pixatlas-unlimited";
    public const string PixAtlasFreeKey = "pixatlas-free";

    /// <summary>
    /// A ReadOnlyCollection wraps the array, so callers cannot add or replace entries. It is built
    /// once with the type, and CreateSeed validates each key and name while it is built.
    /// </summary>
    public static IReadOnlyList<EntitlementDefinitionIdentity> All { get; } = new ReadOnlyCollection<EntitlementDefinitionIdentity>(new[]
    {
        EntitlementDefinitionIdentity.CreateSeed(Guid.Parse("0bb0e2c4-2251-4f65-a460-d62f21ca01c6"), PixAtlasLiteKey, "PixAtlas Lite"),
        EntitlementDefinitionIdentity.CreateSeed(Guid.Parse("f9224b6d-ab4d-4a24-9eec-3d51c2647198"), PixAtlasKey, "PixAtlas"),
        EntitlementDefinitionIdentity.CreateSeed(Guid.Parse("bce3c26f-5b88-4f52-b388-893f6ca9dc66"), PixAtlasProKey, "PixAtlas Pro"),
        EntitlementDefinitionIdentity.CreateSeed(Guid.Parse("88cc528a-c36e-42fa-92cb-b7eae9958418"), PixAtlasUnlimitedKey, "PixAtlas Unlimited"),
        EntitlementDefinitionIdentity.CreateSeed(Guid.Parse("7e3b5ce7-4f83-4890-8a07-58a47a6f8dda"), PixAtlasFreeKey, "PixAtlas Free")
    });
}
