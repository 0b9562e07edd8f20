/*
 * Persistence contract for collaborative documents, found by their own id, by a document id or by
 * a report id, each returning a nullable result.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ICollaborativeDocumentRepository
{
    Task<CollaborativeDocument?> GetByIdAsync(
        Guid id,
        CancellationToken cancellationToken = default);

    Task<CollaborativeDocument?> GetByDocumentIdAsync(
        Guid documentId,
        CancellationToken cancellationToken = default);

    Task<CollaborativeDocument?> GetByReportIdAsync(
        Guid reportId,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        CollaborativeDocument document,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike AddAsync, this returns a CollaborativeDocument rather than a bare Task.
    /// </summary>
    Task<CollaborativeDocument> AddOrGetExistingAsync(
        CollaborativeDocument document,
        CancellationToken cancellationToken = default);

    Task UpdateAsync(
        CollaborativeDocument document,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the document, its publish record and the published FileArtifact in one call.
    /// </summary>
    Task CommitPublishAsync(
        CollaborativeDocument document,
        CollaborativeDocumentPublishRecord publishRecord,
        FileArtifact publishedDocument,
        CancellationToken cancellationToken = default);
}
