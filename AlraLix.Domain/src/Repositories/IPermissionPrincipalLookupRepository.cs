namespace AlraLix.Domain.Repositories;

/// <summary>
/// Bounded identity expansion for permission resolution.
/// </summary>
public interface IPermissionPrincipalLookupRepository
{
    /// <summary>
    /// Expands a user into the principals that count for it, such as its groups, and keeps the
    /// expansion bounded.
    /// </summary>
    Task<PermissionPrincipalLookup> GetAsync(
        Guid organizationId,
        Guid userId,
        CancellationToken cancellationToken = default);
}
