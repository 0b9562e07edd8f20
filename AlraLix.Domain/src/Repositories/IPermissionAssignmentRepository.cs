/*
 * Declares reads and a single change path for permission assignments in an organization, where a
 * principal is identified by its type and id. Assignments are fetched by id, by key, per principal
 * (whole or paged), for several principals at once, or by filter with paging. Their origins are
 * listed per assignment or for a batch of assignment ids. No add or update methods exist: changes
 * go through ApplyOriginMutationAsync, which takes a mutation object and returns a result object.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionAssignmentRepository
{
    Task<PermissionAssignment?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    Task<PermissionAssignment?> GetByKeyAsync(PermissionAssignmentKey key, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignment>> ListForPrincipalAsync(
        Guid organizationId,
        PermissionPrincipalType principalType,
        Guid principalId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Paged overload of the list above for the same principal. CountForPrincipalAsync returns the
    /// total that these pages are drawn from.
    /// </summary>
    Task<IReadOnlyList<PermissionAssignment>> ListForPrincipalAsync(
        Guid organizationId,
        PermissionPrincipalType principalType,
        Guid principalId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Batch form taking many principal keys in one organization, so a caller can avoid one query
    /// per principal.
    /// </summary>
    Task<IReadOnlyList<PermissionAssignment>> ListForPrincipalsAsync(
        Guid organizationId,
        IReadOnlyCollection<PermissionAssignmentPrincipalKey> principals,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignment>> ListAsync(
        Guid organizationId,
        PermissionAssignmentQueryFilter filter,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignmentOrigin>> ListOriginsAsync(
        Guid permissionAssignmentId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Batch form of ListOriginsAsync, taking many assignment ids in one call.
    /// </summary>
    Task<IReadOnlyList<PermissionAssignmentOrigin>> ListOriginsForAssignmentsAsync(
        IReadOnlyCollection<Guid> permissionAssignmentIds,
        CancellationToken cancellationToken = default);

    Task<int> CountForPrincipalAsync(
        Guid organizationId,
        PermissionPrincipalType principalType,
        Guid principalId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Resolves scope keys to their contexts in bulk within one organization.
    /// </summary>
    Task<IReadOnlyList<PermissionAssignmentScopeContext>> ResolveScopeContextsAsync(
        Guid organizationId,
        IReadOnlyCollection<PermissionAssignmentScopeKey> scopeKeys,
        CancellationToken cancellationToken = default);

    Task<AssignmentOriginMutationResult> ApplyOriginMutationAsync(
        AssignmentOriginMutation mutation,
        CancellationToken cancellationToken = default);
}
