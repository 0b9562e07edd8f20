/*
 * Marks whether an entitlement definition was seeded or custom-made.
 */
namespace AlraLix.Domain.Authorization;

public enum EntitlementDefinitionProvenance
{
    Seeded,
    Custom,
}
