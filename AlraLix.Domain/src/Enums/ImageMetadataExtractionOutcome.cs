/*
 * Outcome of extracting metadata from one image.
 */
namespace AlraLix.Domain.Enums;

public enum ImageMetadataExtractionOutcome
{
	Indexed = 0,
	Missing = 1,
	Unsupported = 2,
	Failed = 3
}
