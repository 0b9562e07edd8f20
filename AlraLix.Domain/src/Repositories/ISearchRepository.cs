/*
 * Declares the search persistence contract. Each Search method takes a search term, the ids of
 * clusters the caller can reach, a SearchScopeFilter and a row limit, and returns SearchCandidate
 * lists. ReplaceDocumentChunksAsync and DeleteDocumentChunksAsync write a document's chunk rows,
 * keyed by the FileArtifact or by its id.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

public interface ISearchRepository
{
    Task<IReadOnlyList<SearchCandidate>> SearchClustersAsync(
        string term,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        int limit,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SearchCandidate>> SearchLocationsAsync(
        string term,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the cluster, location and spatial-metadata searches, the document searches also take
    /// the acting user, the accessible organization ids and an optional creator id.
    /// </summary>
    Task<IReadOnlyList<SearchCandidate>> SearchDocumentsAsync(
        string term,
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        int limit,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SearchCandidate>> SearchSpatialMetadataAsync(
        string term,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        int limit,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<SearchCandidate>> SearchDocumentContentAsync(
        string term,
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        Guid? createdByUserId,
        int limit,
        CancellationToken cancellationToken = default);

    Task ReplaceDocumentChunksAsync(
        FileArtifact document,
        IReadOnlyList<DocumentSearchChunkInput> chunks,
        CancellationToken cancellationToken = default);

    Task DeleteDocumentChunksAsync(Guid documentId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns vocabulary strings for typo correction, filtered by the same access inputs as the
    /// document searches and capped by maxRowsPerSource.
    /// </summary>
    Task<IReadOnlyList<string>> GetTypoCorrectionVocabularyAsync(
        Guid actingUserId,
        IReadOnlyCollection<Guid> accessibleOrgIds,
        IReadOnlyCollection<Guid> accessibleClusterIds,
        SearchScopeFilter scope,
        int maxRowsPerSource,
        CancellationToken cancellationToken = default);
}
