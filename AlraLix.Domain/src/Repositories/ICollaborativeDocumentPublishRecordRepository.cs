/*
 * Stores and reads publish records of a collaborative document: the latest one (nullable), a list
 * capped by limit (default 50), or a new record via AddAsync.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ICollaborativeDocumentPublishRecordRepository
{
    Task<CollaborativeDocumentPublishRecord?> GetLatestAsync(
        Guid collaborativeDocumentId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<CollaborativeDocumentPublishRecord>> ListAsync(
        Guid collaborativeDocumentId,
        int limit = 50,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        CollaborativeDocumentPublishRecord publishRecord,
        CancellationToken cancellationToken = default);
}
