/*
 * Partial update for a share link's password, expiry and scope; null fields are simply absent from
 * the request.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateSpatialBundleShareLinkRequest
{
    public string? Password { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public SpatialShareLinkScopeRequest? Scope { get; set; }
}
