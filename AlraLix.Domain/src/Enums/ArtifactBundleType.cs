/*
 * Types of artifact bundle: Upload or Model.
 */
namespace AlraLix.Domain.Enums;

public enum ArtifactBundleType
{
    Upload,
    Model
}
