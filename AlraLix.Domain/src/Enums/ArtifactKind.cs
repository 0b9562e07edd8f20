/*
 * Kinds of file artifact, from capture uploads and render output to branding and volume
 * calculation files.
 */
namespace AlraLix.Domain.Enums;

public enum ArtifactKind
{
    CaptureUpload,
    RenderSettings,
    RenderOutputModel,
    Document,
    Texture,
    Reference,
    BrandingAsset,
    VolumeCalculationInput,
    VolumeCalculationEvidence,
}
