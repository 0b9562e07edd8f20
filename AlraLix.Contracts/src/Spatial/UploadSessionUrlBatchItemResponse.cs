/*
 * An empty spatial response class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Spatial;

public class UploadSessionUrlBatchItemResponse
{
}
