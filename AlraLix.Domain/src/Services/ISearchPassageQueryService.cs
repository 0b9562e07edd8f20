/*
 * Query contract for passage search in two parallel shapes: one pair takes the acting user plus
 * accessible org and cluster ids, the other pair takes a prebuilt SearchAuthorizationPlan instead.
 */
using System.Collections.Generic;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Services;

/// <summary>
/// Content sidecar search. Returned document candidates carry visible snippets only; callers keep
/// discovery candidates and permissioned snippets in separate response fields.
/// </summary>
public interface ISearchPassageQueryService
{
    bool IsEnabled { get; }

    /// <summary>
    /// Returns a list of document candidates for the term, with the result size bounded by limit.
    /// </summary>
    Task<IReadOnlyList<SearchCandidate>> SearchDocumentContentAsync(
        string term,
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes an explicit set of document ids and no limit, and returns candidates in a Guid-keyed
    /// dictionary rather than a list.
    /// </summary>
    Task<IReadOnlyDictionary<Guid, SearchCandidate>> GetBestDocumentPreviewsAsync(
        string term,
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Same query as SearchDocumentContentAsync, with access expressed through an authorization
    /// plan instead of user and scope id lists.
    /// </summary>
    Task<IReadOnlyList<SearchCandidate>> SearchAuthorizedDocumentContentAsync(
        string term,
        SearchAuthorizationPlan authorizationPlan,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Authorization-plan counterpart of GetBestDocumentPreviewsAsync.
    /// </summary>
    Task<IReadOnlyDictionary<Guid, SearchCandidate>> GetBestAuthorizedDocumentPreviewsAsync(
        string term,
        SearchAuthorizationPlan authorizationPlan,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken cancellationToken = default);
}
