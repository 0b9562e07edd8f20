/*
 * Stores snapshots of a collaborative document and reads either the latest one or the one for a
 * given revision number; both reads return nullable results.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ICollaborativeDocumentSnapshotRepository
{
    Task<CollaborativeDocumentSnapshot?> GetLatestAsync(
        Guid collaborativeDocumentId,
        CancellationToken cancellationToken = default);

    Task<CollaborativeDocumentSnapshot?> GetByRevisionNumberAsync(
        Guid collaborativeDocumentId,
        int revisionNumber,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        CollaborativeDocumentSnapshot snapshot,
        CancellationToken cancellationToken = default);
}
