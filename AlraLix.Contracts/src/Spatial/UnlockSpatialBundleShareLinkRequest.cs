/*
 * Carries the password submitted to open a protected share link.
 */
namespace AlraLix.Contracts.Spatial;

public class UnlockSpatialBundleShareLinkRequest
{
    public string Password { get; set; } = string.Empty;
}
