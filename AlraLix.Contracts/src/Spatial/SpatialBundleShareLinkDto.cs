/*
 * Describes a share link as seen by its manager: public URL and uid, optional bundle, password
 * flag, expiry, update and revocation times, and the scope items that list what the link exposes.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialBundleShareLinkDto
{
    public Guid Id { get; set; }
    public string Uid { get; set; } = string.Empty;
    public string PublicUrl { get; set; } = string.Empty;
    public Guid? BundleId { get; set; }
    public bool PasswordRequired { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    public IReadOnlyList<SpatialShareLinkScopeItemDto> Scope { get; set; } = Array.Empty<SpatialShareLinkScopeItemDto>();
}
