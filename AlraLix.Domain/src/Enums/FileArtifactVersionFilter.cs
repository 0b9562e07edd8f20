/*
 * Which file artifact versions to select: newest, all, or older ones.
 */
namespace AlraLix.Domain.Enums;

public enum FileArtifactVersionFilter
{
    Newest = 0,
    All = 1,
    Older = 2
}
