/*
 * Result of indexing an artifact's metadata, including two reasons for skipping.
 */
namespace AlraLix.Domain.Enums;

public enum ArtifactMetadataIndexDisposition
{
    Indexed,
    Partial,
    SkippedNoImageCandidates,
    SkippedNoMetadata
}
