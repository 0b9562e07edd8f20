/*
 * Slots an organization's branding asset can fill: Logo (0) or Banner (1).
 */
namespace AlraLix.Domain.Enums;

public enum OrganizationBrandingAssetSlot
{
    Logo = 0,
    Banner = 1,
}
