/*
 * The bundle, document and folder ids to include in a share link scope; each list may be null.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialShareLinkScopeRequest
{
    public IReadOnlyList<Guid>? BundleIds { get; set; }
    public IReadOnlyList<Guid>? DocumentIds { get; set; }
    public IReadOnlyList<Guid>? FolderIds { get; set; }
}
