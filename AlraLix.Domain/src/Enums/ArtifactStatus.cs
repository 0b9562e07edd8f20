namespace AlraLix.Domain.Enums;

/// <summary>
/// Tracks the lifecycle of a file artifact within the pixels container.
/// </summary>
public enum ArtifactStatus
{
    /// <summary>The artifact has been uploaded to the pixels container but not yet picked up by a render service.</summary>
    Uploaded,

    /// <summary>The artifact is a capture upload that has not yet been released to downstream processing.</summary>
    PendingRelease,

    /// <summary>The artifact has been bundled into an ArtifactBundle and is ready for render.</summary>
    ReadyForRender,

    /// <summary>A worker is actively rendering the artifact group.</summary>
    Rendering,

    /// <summary>The artifact has been successfully rendered and a RenderOutputModel artifact created.</summary>
    Rendered,

    /// <summary>The render output has been written and the artifact moved to its final output location.</summary>
    Archived,

    /// <summary>Rendering failed and the artifact could not be processed.</summary>
    Rejected
}
