/*
 * One entry in a share link's scope. It names a resource type and optional bundle, file and folder
 * references with their navigations; the class does not enforce which reference matches
 * ResourceType.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class SpatialBundleShareLinkScopeItem
{
    public Guid Id { get; set; }

    public Guid ShareLinkId { get; set; }

    public SpatialBundleShareLink ShareLink { get; set; } = null!;

    public SpatialShareLinkResourceType ResourceType { get; set; }

    public Guid? ArtifactBundleId { get; set; }

    public ArtifactBundle? ArtifactBundle { get; set; }

    public Guid? FileArtifactId { get; set; }

    public FileArtifact? FileArtifact { get; set; }

    public Guid? DocumentFolderId { get; set; }

    public DocumentFolder? DocumentFolder { get; set; }
}
