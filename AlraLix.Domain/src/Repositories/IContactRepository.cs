/*
 * Persistence contract for contacts: id lookup, add, update and remove, plus filtered, sorted and
 * paged lists scoped to an organization, cluster or location.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IContactRepository
{
    Task<Contact> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task AddAsync(Contact contact, CancellationToken cancellationToken = default);
    Task UpdateAsync(Contact contact, CancellationToken cancellationToken = default);
    Task RemoveAsync(Contact contact, CancellationToken cancellationToken = default);
    /// <summary>
    /// All three list methods share one parameter set: an optional ContactType, search text, a
    /// sortBy string, a sortDesc flag, then offset and limit.
    /// </summary>
    Task<IReadOnlyList<Contact>> ListByOrganizationAsync(Guid organizationId, ContactType? type, string search, string sortBy, bool sortDesc, int offset, int limit, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Contact>> ListByClusterAsync(Guid clusterId, ContactType? type, string search, string sortBy, bool sortDesc, int offset, int limit, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Contact>> ListByLocationAsync(Guid locationId, ContactType? type, string search, string sortBy, bool sortDesc, int offset, int limit, CancellationToken cancellationToken = default);
}
