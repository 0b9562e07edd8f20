using System.Collections.Generic;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Services;

/// <summary>
/// Optional Solr-backed asset discovery index. The existing database search evaluator owns authority
/// and serving; Solr is an additive candidate/ranking accelerator for space-free asset queries.
/// </summary>
public interface ISearchAssetQueryService
{
    /// <summary>
    /// When false, callers skip the index and use the database search path directly.
    /// </summary>
    bool IsEnabled { get; }

    /// <summary>
    /// Returns authority-resolved asset candidates for a scoped SC-0066 search. A null or empty
    /// result means the optional index was unavailable and the caller should use the database path.
    /// </summary>
    Task<IReadOnlyList<SearchCandidate>> SearchAssetsAsync(
        string term,
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        IReadOnlyCollection<SearchResultKind> kinds,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Same contract as SearchAssetsAsync, with access expressed as a precomputed authorization
    /// plan instead of separate user, org and cluster lists; a null or empty result still means
    /// falling back to the database.
    /// </summary>
    Task<IReadOnlyList<SearchCandidate>> SearchAuthorizedAssetsAsync(
        string term,
        SearchAuthorizationPlan authorizationPlan,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        IReadOnlyCollection<SearchResultKind> kinds,
        int limit,
        CancellationToken cancellationToken = default);
}
