namespace AlraLix.Domain.Authorization;

/// <summary>
/// Records the non-negotiable product terminology boundary shared by the slice.
/// Render output is a Bundle; FileArtifactKind.Model remains a separate artifact
/// classification for uploaded 3D source assets.
/// </summary>
public static class BundlePermissionTerminology
{
    /// <summary>
    /// Render output is named Bundle in permission vocabulary; the Model term is reserved for
    /// uploaded source assets.
    /// </summary>
    public const string ResourceTerm = "Bundle";
    public const string CapabilityKey = PermissionCapabilities.LocationBundles;
    public const string ForbiddenLegacyPermissionTerm = "Model";
}
