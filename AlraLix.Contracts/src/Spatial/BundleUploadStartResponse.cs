/*
 * Answers a bundle upload start with the bundle's id and its list of upload items.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadStartResponse
{
    public Guid BundleId { get; set; }

    public List<BundleUploadInitItem> Uploads { get; set; } = new();
}
