/*
 * Declares access to the global settings record: GetOrCreateAsync returns a non-null
 * GlobalSettings, and UpdateAsync writes it back.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IGlobalSettingsRepository
{
    Task<GlobalSettings> GetOrCreateAsync(CancellationToken cancellationToken = default);
    Task UpdateAsync(GlobalSettings settings, CancellationToken cancellationToken = default);
}
