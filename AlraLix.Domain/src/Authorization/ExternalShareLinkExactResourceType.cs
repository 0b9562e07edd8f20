namespace AlraLix.Domain.Authorization;

/// <summary>
/// Exact resource kinds that may be named directly by a capability link.
/// Cluster selection is never an exact target; it creates Organization folder scopes.
/// </summary>
public enum ExternalShareLinkExactResourceType
{
    /// <summary>
    /// Names exact targets only; selecting a cluster produces Organization folder scopes instead.
    /// </summary>
    Bundle,
    Document,
    Folder,
    Annotation,
    Location,
}
