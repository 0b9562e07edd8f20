/*
 * Defines how location reports are read by id, listed per location, checked by template key, and
 * added, updated or removed. Every call is async and cancellable.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface ILocationReportRepository
{
    Task<LocationReport?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<LocationReport>> ListByLocationAsync(Guid locationId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns only a yes or no answer, not the matching reports.
    /// </summary>
    Task<bool> AnyByTemplateKeyAsync(string templateKey, CancellationToken cancellationToken = default);
    Task AddAsync(LocationReport report, CancellationToken cancellationToken = default);
    Task UpdateAsync(LocationReport report, CancellationToken cancellationToken = default);
    Task RemoveAsync(LocationReport report, CancellationToken cancellationToken = default);
}
