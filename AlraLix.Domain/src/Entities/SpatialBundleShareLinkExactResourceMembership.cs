/*
 * One resource captured in a share-link authorization snapshot, identified by ResourceType and
 * ResourceId. It has optional typed foreign keys to a bundle, file, folder, annotation or
 * location. It also holds an explicit-grant flag, the required permission value and capability
 * key, optional captured JSON text and a capture time.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class SpatialBundleShareLinkExactResourceMembership
{
    public Guid Id { get; set; }

    public Guid AuthorizationSnapshotId { get; set; }

    public Guid OrganizationId { get; set; }

    public ExternalShareLinkExactResourceType ResourceType { get; set; }

    public Guid ResourceId { get; set; }

    /// <summary>
    /// The typed ids are all nullable, and nothing in this class ties which one is set to
    /// ResourceType.
    /// </summary>
    public Guid? ArtifactBundleId { get; set; }

    public Guid? FileArtifactId { get; set; }

    public Guid? DocumentFolderId { get; set; }

    public Guid? SpatialAnnotationId { get; set; }

    public Guid? SpatialLocationId { get; set; }

    /// <summary>
    /// Stored as raw text; this class neither parses nor validates it.
    /// </summary>
    public string? CapturedVolumeSnapshotJson { get; set; }

    public bool IsExplicit { get; set; }

    public PermissionAssignmentValue RequiredValue { get; set; }

    public string RequiredCapabilityKey { get; set; } = string.Empty;

    public DateTime CapturedAtUtc { get; set; }

    public SpatialBundleShareLinkAuthorizationSnapshot AuthorizationSnapshot { get; set; } = null!;

    public ArtifactBundle? ArtifactBundle { get; set; }

    public FileArtifact? FileArtifact { get; set; }

    public DocumentFolder? DocumentFolder { get; set; }

    public SpatialAnnotation? SpatialAnnotation { get; set; }

    public SpatialLocation? SpatialLocation { get; set; }
}
