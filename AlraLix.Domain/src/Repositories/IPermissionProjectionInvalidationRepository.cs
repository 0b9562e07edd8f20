using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Repository for recording projection invalidation records.
/// </summary>
public interface IPermissionProjectionInvalidationRepository
{
    /// <summary>Records a projection invalidation record.</summary>
    /// <param name="invalidation">The invalidation record to save.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Number of stored invalidation rows affected.</returns>
    Task<int> RecordAsync(
        PermissionProjectionInvalidationWrite invalidation,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns one coverage-bearing row per organization/surface, using the database-assigned
    /// receipt sequence as the generation axis. Tombstone-only markers are excluded.
    /// </summary>
    Task<IReadOnlyList<PermissionProjectionInvalidationGeneration>> ListLatestGenerationsAsync(
        IReadOnlyCollection<Guid> organizationIds,
        IReadOnlyCollection<PermissionProjectionSurface> surfaces,
        CancellationToken cancellationToken = default);

}
