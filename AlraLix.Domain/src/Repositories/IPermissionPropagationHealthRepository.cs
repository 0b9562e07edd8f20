using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Bounded snapshot of every outbox generation that has not converged its
/// projection surfaces. Counts include failed rows and at most
/// <see cref="PermissionPropagationOperationalSnapshot.MaximumUnconvergedExamples"/>
/// scoped digests. Supportability receipts are replica-wide for their fixed
/// durability consumer. Projection total and oldest-evidence health are scoped
/// to that consumer, while the broker-wide consumer/queue counts intentionally
/// remain fleet-wide for exact terminal-free outbox-backlog checks.
/// </summary>
public interface IPermissionPropagationHealthRepository
{
    /// <summary>
    /// Takes the consumer key that scopes the projection counts, while broker queue counts stay
    /// fleet-wide.
    /// </summary>
    Task<PermissionPropagationOperationalSnapshot> GetOperationalSnapshotAsync(
        string projectionConsumerKey,
        CancellationToken cancellationToken = default);
}
