/*
 * Describes a bundle upload to start: the bundle type, the files to send, a zip flag and optional
 * details.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadStartRequest
{
    public ArtifactBundleTypeDto BundleType { get; set; }

    public List<BundleUploadFileRequest> Files { get; set; } = new();

    public bool IsZip { get; set; }

    public ModelDetailLevelDto? DetailLevel { get; set; }
    public string? DisplayName { get; set; }
    public DateTime? CapturedAt { get; set; }
}
