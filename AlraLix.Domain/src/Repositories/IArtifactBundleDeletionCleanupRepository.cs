/*
 * Repository contract for artifact bundle deletion cleanups that lists pending cleanup records in
 * batches capped by limit and persists a changed record through UpdateAsync.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IArtifactBundleDeletionCleanupRepository
{
    Task<IReadOnlyList<ArtifactBundleDeletionCleanup>> ListCleanupPendingAsync(int limit, CancellationToken cancellationToken = default);
    Task UpdateAsync(ArtifactBundleDeletionCleanup cleanup, CancellationToken cancellationToken = default);
}
