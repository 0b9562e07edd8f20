/*
 * Declares reads and writes for document comments. The reads take one document id or a collection
 * of ids and ask only for active comments, with optional paging and an includeAuthor flag.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IDocumentCommentRepository
{
    /// <summary>
    /// offset and limit are nullable, so paging is optional for this listing.
    /// </summary>
    Task<IReadOnlyList<DocumentComment>> ListActiveByDocumentsAsync(
        IReadOnlyCollection<Guid> documentIds,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    Task<DocumentComment?> GetActiveByDocumentAsync(
        Guid documentId,
        Guid commentId,
        bool includeAuthor = false,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Finds one comment under any document in a set of ids, for callers that accept the comment on
    /// more than one document.
    /// </summary>
    Task<DocumentComment?> GetActiveByDocumentsAsync(
        IReadOnlyCollection<Guid> documentIds,
        Guid commentId,
        bool includeAuthor = false,
        CancellationToken cancellationToken = default);

    Task AddAsync(DocumentComment comment, CancellationToken cancellationToken = default);
    Task UpdateAsync(DocumentComment comment, CancellationToken cancellationToken = default);
}
