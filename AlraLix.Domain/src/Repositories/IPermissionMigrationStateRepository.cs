/*
 * Declares per-organization permission migration state storage. GetAsync returns at most one state
 * for an organization id, states are added and updated as whole objects, and ListByStatusAsync
 * returns up to limit states in a given status.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionMigrationStateRepository
{
    Task<PermissionMigrationState?> GetAsync(Guid organizationId, CancellationToken cancellationToken = default);

    Task AddAsync(PermissionMigrationState state, CancellationToken cancellationToken = default);

    Task UpdateAsync(PermissionMigrationState state, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionMigrationState>> ListByStatusAsync(
        PermissionMigrationStatus status,
        int limit,
        CancellationToken cancellationToken = default);
}
