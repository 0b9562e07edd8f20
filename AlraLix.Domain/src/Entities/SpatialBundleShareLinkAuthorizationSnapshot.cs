/*
 * Versioned snapshot of the exact resources a share link is authorized for within one
 * organization. It records capture time, optional capturing user, correlation id and optional
 * closure fingerprint. IsCurrent defaults to true for a newly created snapshot, and Memberships
 * lists the captured resources.
 */
namespace AlraLix.Domain.Entities;

public class SpatialBundleShareLinkAuthorizationSnapshot
{
    public Guid Id { get; set; }

    public Guid ShareLinkId { get; set; }

    public Guid OrganizationId { get; set; }

    public int Version { get; set; }

    public bool IsCurrent { get; set; } = true;

    public DateTime CapturedAtUtc { get; set; }

    public Guid? CapturedByUserId { get; set; }

    public Guid CorrelationId { get; set; }

    public string? ClosureFingerprint { get; set; }

    public SpatialBundleShareLink ShareLink { get; set; } = null!;

    public Organization Organization { get; set; } = null!;

    public ICollection<SpatialBundleShareLinkExactResourceMembership> Memberships { get; set; } =
        new List<SpatialBundleShareLinkExactResourceMembership>();
}
