/*
 * An empty spatial upload request class with no members declared.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadFileRequest
{
}
