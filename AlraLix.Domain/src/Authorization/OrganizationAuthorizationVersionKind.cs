namespace AlraLix.Domain.Authorization;

/// <summary>
/// The denormalized OrganizationMember counters retain their historical
/// PermissionVersion name; they are outcome versions, not a general version for
/// every authorization input.
/// </summary>
public enum OrganizationAuthorizationVersionKind
{
    /// <summary>
    /// Permission versions track permission outcomes; Policy is versioned separately.
    /// </summary>
    Permission,
    Policy,
}
