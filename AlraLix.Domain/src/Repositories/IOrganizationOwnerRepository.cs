/*
 * Stores organization owners, with a list per organization, a check for whether a user is an
 * owner, and add or remove of owner records.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationOwnerRepository
{
    Task<IReadOnlyList<OrganizationOwner>> ListAsync(Guid organizationId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a yes or no answer instead of the owner record.
    /// </summary>
    Task<bool> IsOwnerAsync(Guid organizationId, Guid userId, CancellationToken cancellationToken = default);
    Task AddAsync(OrganizationOwner owner, CancellationToken cancellationToken = default);
    Task RemoveAsync(OrganizationOwner owner, CancellationToken cancellationToken = default);
}
