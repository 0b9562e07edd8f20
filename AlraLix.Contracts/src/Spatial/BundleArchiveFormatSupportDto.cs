/*
 * An empty spatial contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Spatial;

public class BundleArchiveFormatSupportDto
{
}
