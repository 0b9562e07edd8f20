/*
 * An empty spatial upload contract class; it declares no properties.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleUploadInitItem
{
}
