using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Persistence contract for the generic SharedResourceAccesses grant rows (customer sharing).
/// </summary>
public interface ISharedResourceAccessRepository
{
    /// <summary>
    /// Returns the grant with the given id whatever its state, revoked rows included.
    /// </summary>
    Task<SharedResourceAccess> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Looks up a grant by its four-part identity whatever its state; use this to find a revoked
    /// row that can be restored rather than duplicated.
    /// </summary>
    Task<SharedResourceAccess> GetAsync(
        Guid organizationId,
        Guid targetUserId,
        SharedResourceAccessType resourceType,
        Guid resourceId,
        CancellationToken cancellationToken = default);

    /// <summary>Active rows only.</summary>
    Task<SharedResourceAccess> GetActiveAsync(
        Guid organizationId,
        Guid targetUserId,
        SharedResourceAccessType resourceType,
        Guid resourceId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Active rows only for the target user, paged by <paramref name="offset"/>/<paramref name="limit"/>.
    /// </summary>
    Task<IReadOnlyList<SharedResourceAccess>> ListActiveForUserAsync(
        Guid userId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Active rows for the given resource, paged by <paramref name="offset"/>/<paramref name="limit"/>.
    /// </summary>
    Task<IReadOnlyList<SharedResourceAccess>> ListActiveForResourceAsync(
        Guid organizationId,
        SharedResourceAccessType resourceType,
        Guid resourceId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Applies an insert/refresh/restore/revoke lifecycle mutation and returns its result.
    /// </summary>
    Task<SharedResourceAccessLifecycleResult> ApplyLifecycleMutationAsync(
        SharedResourceAccessLifecycleMutation mutation,
        CancellationToken cancellationToken = default);
}
