/*
 * Defines storage for organization memberships keyed by organization and user. It covers single
 * lookup, a count per organization, paged listings by user or by organization, and add, update and
 * remove.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrgMembershipRepository
{
    Task<OrgMembership?> GetAsync(Guid organizationId, Guid userId, CancellationToken cancellationToken = default);
    /// <summary>
    /// The count is returned as a long.
    /// </summary>
    Task<long> CountByOrganizationAsync(Guid organizationId, CancellationToken cancellationToken = default);
    /// <summary>
    /// offset and limit are optional and nullable, and ListByOrganizationAsync uses the same paging
    /// shape.
    /// </summary>
    Task<IReadOnlyList<OrgMembership>> ListByUserAsync(Guid userId, int? offset = null, int? limit = null, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<OrgMembership>> ListByOrganizationAsync(Guid organizationId, int? offset = null, int? limit = null, CancellationToken cancellationToken = default);
    Task AddAsync(OrgMembership membership, CancellationToken cancellationToken = default);
    Task UpdateAsync(OrgMembership membership, CancellationToken cancellationToken = default);
    Task RemoveAsync(OrgMembership membership, CancellationToken cancellationToken = default);
}
