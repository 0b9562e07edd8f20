namespace AlraLix.Domain.Authorization;

/// <summary>
/// Explicitly records that v1 has no annotation-specific ACL. Annotation reads
/// and explicit-target annotation mutations both resolve LocationBundles on the
/// owning Location and never create an independent annotation ACL target.
/// </summary>
public static class AnnotationPermissionSemantics
{
    /// <summary>
    /// Annotations inherit the Location bundles capability rather than having a capability of their
    /// own.
    /// </summary>
    public const string InheritedCapabilityKey = PermissionCapabilities.LocationBundles;
    public const bool UsesOwningLocationResult = true;
    public const bool HasIndependentAclTarget = false;
}
