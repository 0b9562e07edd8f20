/*
 * Stores organizations with get, add, update and an unfiltered list, plus two directory listing
 * overloads that take search, sorting and paging arguments.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationRepository
{
    Task<Organization?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task AddAsync(Organization organization, CancellationToken cancellationToken = default);
    Task UpdateAsync(Organization organization, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<Organization>> ListAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// This overload takes one set of accessible organization ids. sortBy is a string, search may
    /// be null, and offset and limit are required.
    /// </summary>
    Task<IReadOnlyList<Organization>> ListForDirectoryAsync(
        IReadOnlyCollection<Guid> accessibleOrganizationIds,
        bool onlyKnown,
        string? search,
        string sortBy,
        bool sortDesc,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// This overload splits the ids into known ones and protected-information ones, and otherwise
    /// takes the same filter, sort and paging arguments.
    /// </summary>
    Task<IReadOnlyList<Organization>> ListForDirectoryAsync(
        IReadOnlyCollection<Guid> knownOrganizationIds,
        IReadOnlyCollection<Guid> protectedInformationOrganizationIds,
        bool onlyKnown,
        string? search,
        string sortBy,
        bool sortDesc,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);
}
