/*
 * Names a bundle by id and lists the files reported as uploaded for it.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadCompleteRequest
{
    public Guid BundleId { get; set; }

    public List<BundleUploadCompleteFile> Files { get; set; } = new();
}
