/*
 * Stores an organization's optional brand name, slogan, three color strings, and logo and banner
 * file references. It also keeps who created and last updated the branding, and when; its key is
 * the organization's id, so there is one branding per organization.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationBranding
{
    /// <summary>Shared aggregate primary key and organization foreign key.</summary>
    public Guid OrganizationId { get; set; }

    public Organization Organization { get; set; } = null!;

    public string? BrandName { get; set; }

    public string? Slogan { get; set; }

    /// <summary>
    /// The colors are plain strings, and this class enforces no format on them.
    /// </summary>
    public string? PrimaryColor { get; set; }

    public string? SecondaryColor { get; set; }

    public string? AccentColor { get; set; }

    public Guid? LogoAssetId { get; set; }

    public FileArtifact? LogoAsset { get; set; }

    public Guid? BannerAssetId { get; set; }

    public FileArtifact? BannerAsset { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public Guid CreatedByUserId { get; set; }

    public User CreatedByUser { get; set; } = null!;

    /// <summary>
    /// The updater fields are nullable, while the creator id and navigation are required.
    /// </summary>
    public Guid? UpdatedByUserId { get; set; }

    public User? UpdatedByUser { get; set; }
}
