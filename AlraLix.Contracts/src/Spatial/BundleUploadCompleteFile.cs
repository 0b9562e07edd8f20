/*
 * An empty spatial upload contract class; it declares no members.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadCompleteFile
{
}
