/*
 * The two thumbnail sizes an artifact can be requested in.
 */
namespace AlraLix.Domain.Services;

public enum ArtifactThumbnailSize
{
    Small,
    Medium
}
