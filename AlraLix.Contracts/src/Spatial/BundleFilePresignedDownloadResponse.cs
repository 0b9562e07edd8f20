/*
 * An empty spatial response class with no members declared.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleFilePresignedDownloadResponse
{
}
