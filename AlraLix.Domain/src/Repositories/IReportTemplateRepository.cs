using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Report templates are owned by an OwnerType plus OwnerId pair, while the key lookup ignores
/// ownership.
/// </summary>
public interface IReportTemplateRepository
{
    /// <summary>
    /// Returns the template with the given id, or null when none exists.
    /// </summary>
    Task<ReportTemplate> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Stable lookup of a template by its key, independent of tenancy.
    /// </summary>
    Task<ReportTemplate> GetByKeyAsync(string key, CancellationToken cancellationToken = default);

    /// <summary>
    /// Templates owned directly by the given owner (e.g. OwnerType = Organization,
    /// OwnerId = orgId) -- the org template picker's source.
    /// </summary>
    Task<IReadOnlyList<ReportTemplate>> ListByOwnerAsync(OwnerType ownerType, Guid ownerId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Templates of the given owner type whose owner id is in <paramref name="ownerIds"/>.
    /// </summary>
    Task<IReadOnlyList<ReportTemplate>> ListByOwnerIdsAsync(OwnerType ownerType, IReadOnlyCollection<Guid> ownerIds, CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts a new template; key uniqueness is left to the store.
    /// </summary>
    Task AddAsync(ReportTemplate template, CancellationToken cancellationToken = default);

    /// <summary>
    /// Persists changes to an existing template, including any change of owner.
    /// </summary>
    Task UpdateAsync(ReportTemplate template, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the template row; callers resolve ownership and permission before calling.
    /// </summary>
    Task RemoveAsync(ReportTemplate template, CancellationToken cancellationToken = default);
}
