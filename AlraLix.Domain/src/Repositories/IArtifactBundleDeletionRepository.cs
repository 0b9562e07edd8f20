/*
 * Contract for deleting an artifact bundle from a deletion request; the Task<bool> result reports
 * the outcome.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

public interface IArtifactBundleDeletionRepository
{
    Task<bool> DeleteAsync(
        ArtifactBundleDeletionRequest request,
        CancellationToken cancellationToken = default);
}
