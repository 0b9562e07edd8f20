/*
 * Pipeline artifact kinds; OciImage is 2, after the two Legacy values.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineArtifactKind
{
    LegacyScript = 0,
    LegacyPackage = 1,
    OciImage = 2,
}
