namespace AlraLix.Domain.Repositories;

/// <summary>
/// Shared-cluster discovery read: lists the candidate shared clusters visible to the given user.
/// </summary>
public interface ISharedClusterDiscoveryRepository
{
    /// <summary>
    /// The candidate list is computed per user, so it reflects only that user's visibility.
    /// </summary>
    Task<IReadOnlyList<SharedClusterDiscoveryCandidate>> ListCandidatesForUserAsync(
        Guid userId,
        CancellationToken cancellationToken = default);
}
