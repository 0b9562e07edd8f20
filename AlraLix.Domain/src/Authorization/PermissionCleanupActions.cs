namespace AlraLix.Domain.Authorization;

/// <summary>
/// The currently exposed cleanup work. A governed link removes its own
/// mutation authority immediately; member-retained full-scope token material
/// still drains through its durable token-family tombstone and return fence.
/// Finer immediate credential-family invalidation remains a later extension.
/// </summary>
public static class PermissionCleanupActions
{
    /// <summary>
    /// Value equals its member name.
    /// </summary>
    public const string ExternalShareLinkRevoke = nameof(ExternalShareLinkRevoke);
}
