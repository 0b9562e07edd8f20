/*
 * One item in a share link's scope: a resource type with the bundle, document or folder id it
 * refers to, and folder scope details.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialShareLinkScopeItemDto
{
    public SpatialShareLinkResourceTypeDto ResourceType { get; set; }
    public Guid? BundleId { get; set; }
    public Guid? DocumentId { get; set; }
    public Guid? FolderId { get; set; }
    public DocumentFolderScopeTypeDto? FolderScopeType { get; set; }
    public Guid? FolderScopeId { get; set; }
    public string? FolderPath { get; set; }
}
