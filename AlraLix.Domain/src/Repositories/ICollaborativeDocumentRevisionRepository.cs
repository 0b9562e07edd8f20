/*
 * Reads and appends collaborative document revisions: by revision id, the latest per document, a
 * recent list capped by limit, or all revisions after a revision number.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ICollaborativeDocumentRevisionRepository
{
    Task<CollaborativeDocumentRevision?> GetByIdAsync(
        Guid revisionId,
        CancellationToken cancellationToken = default);

    Task<CollaborativeDocumentRevision?> GetLatestAsync(
        Guid collaborativeDocumentId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<CollaborativeDocumentRevision>> ListAsync(
        Guid collaborativeDocumentId,
        int limit = 50,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// afterRevisionNumber is an int revision number, not an id. No limit is taken here, unlike
    /// ListAsync, whose limit defaults to 50.
    /// </summary>
    Task<IReadOnlyList<CollaborativeDocumentRevision>> ListAfterAsync(
        Guid collaborativeDocumentId,
        int afterRevisionNumber,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        CollaborativeDocumentRevision revision,
        CancellationToken cancellationToken = default);
}
