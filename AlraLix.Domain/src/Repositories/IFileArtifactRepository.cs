/*
 * Declares storage and queries for file artifacts, which are stored objects addressed by bucket
 * and object key and treated here as documents with types, folders and versions. Most queries come
 * in parallel sets for an owner (owner type plus id), a cluster, several clusters and a location.
 * The document listings accept search, sort, paging, type filter, version filter, folder path and
 * recursive options. Other groups list by key prefix or id set, list folder paths and types per
 * scope, move folders in bulk and page through all document ids. Further methods report per-owner
 * storage usage and read or change version lineage.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

public interface IFileArtifactRepository
{
    Task<FileArtifact?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Batch lookup by ids; the result is a list, so callers match artifacts back to ids
    /// themselves.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> GetByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);
    Task<FileArtifact?> GetByBucketKeyAsync(string bucket, string objectKey, CancellationToken cancellationToken = default);
    /// <summary>
    /// Keys are passed as bucket and object key tuples, the same pair GetByBucketKeyAsync takes
    /// singly.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> GetByBucketKeysAsync(
        IReadOnlyCollection<(string bucket, string objectKey)> keys,
        CancellationToken cancellationToken = default);
    Task AddAsync(FileArtifact artifact, CancellationToken cancellationToken = default);
    Task UpdateAsync(FileArtifact artifact, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes added and updated artifacts together in one call, instead of per-item AddAsync and
    /// UpdateAsync calls.
    /// </summary>
    Task SaveBatchAsync(
        IReadOnlyCollection<FileArtifact> addedArtifacts,
        IReadOnlyCollection<FileArtifact> updatedArtifacts,
        CancellationToken cancellationToken = default);
    Task RemoveAsync(FileArtifact artifact, CancellationToken cancellationToken = default);
    /// <summary>
    /// cancellationToken sits before versionFilter, folderPath and recursive, so callers who set
    /// those trailing options along with a token must name them. By default only the newest version
    /// is listed, with no folder filter and no recursion.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListDocumentsForOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        IReadOnlyCollection<string>? documentTypes = null,
        CancellationToken cancellationToken = default,
        FileArtifactVersionFilter versionFilter = FileArtifactVersionFilter.Newest,
        string? folderPath = null,
        bool recursive = false);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForClusterAsync(
        Guid clusterId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        IReadOnlyCollection<string>? documentTypes = null,
        CancellationToken cancellationToken = default,
        FileArtifactVersionFilter versionFilter = FileArtifactVersionFilter.Newest,
        string? folderPath = null,
        bool recursive = false);

    /// <summary>
    /// Same options as the single-cluster listing, but over a collection of cluster ids.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListDocumentsForClustersAsync(
        IReadOnlyCollection<Guid> clusterIds,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        IReadOnlyCollection<string>? documentTypes = null,
        CancellationToken cancellationToken = default,
        FileArtifactVersionFilter versionFilter = FileArtifactVersionFilter.Newest,
        string? folderPath = null,
        bool recursive = false);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForLocationAsync(
        Guid locationId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        IReadOnlyCollection<string>? documentTypes = null,
        CancellationToken cancellationToken = default,
        FileArtifactVersionFilter versionFilter = FileArtifactVersionFilter.Newest,
        string? folderPath = null,
        bool recursive = false);

    /// <summary>
    /// Document types come back as plain strings for each scope, for use as values in the
    /// documentTypes filter of the listings.
    /// </summary>
    Task<IReadOnlyList<string>> ListDocumentTypesForOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> ListDocumentTypesForClusterAsync(
        Guid clusterId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> ListDocumentTypesForClustersAsync(
        IReadOnlyCollection<Guid> clusterIds,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> ListDocumentTypesForLocationAsync(
        Guid locationId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Prefix listings match on object key prefix within a scope and take no paging or sorting
    /// options.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListDocumentsForOwnerByPrefixAsync(
        OwnerType ownerType,
        Guid ownerId,
        string objectKeyPrefix,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForClusterByPrefixAsync(
        Guid clusterId,
        string objectKeyPrefix,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForLocationByPrefixAsync(
        Guid locationId,
        string objectKeyPrefix,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Folder paths are returned as strings per scope; only owner, single cluster and location have
    /// this form.
    /// </summary>
    Task<IReadOnlyList<string>> ListDocumentFolderPathsForOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> ListDocumentFolderPathsForClusterAsync(
        Guid clusterId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> ListDocumentFolderPathsForLocationAsync(
        Guid locationId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Restricts an id set to one scope, so ids belonging elsewhere are not matched by the scope
    /// filter.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListDocumentsForOwnerByIdsAsync(
        OwnerType ownerType,
        Guid ownerId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForClusterByIdsAsync(
        Guid clusterId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<FileArtifact>> ListDocumentsForLocationByIdsAsync(
        Guid locationId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Owner scope is the only one with a plain folder listing here; the other scopes filter by
    /// folder through folderPath on their main listing.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListDocumentsForOwnerFolderAsync(
        OwnerType ownerType,
        Guid ownerId,
        string folderPath,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Moves documents from one folder path to another within the scope; the int result is the
    /// count the move reports.
    /// </summary>
    Task<int> MoveDocumentsInOwnerFolderAsync(
        OwnerType ownerType,
        Guid ownerId,
        string sourceFolderPath,
        string destinationFolderPath,
        CancellationToken cancellationToken = default);

    Task<int> MoveDocumentsInClusterFolderAsync(
        Guid clusterId,
        string sourceFolderPath,
        string destinationFolderPath,
        CancellationToken cancellationToken = default);

    Task<int> MoveDocumentsInLocationFolderAsync(
        Guid locationId,
        string sourceFolderPath,
        string destinationFolderPath,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// CountDocumentsAsync and ListDocumentIdsAsync page all documents by offset and limit.
    /// </summary>
    Task<int> CountDocumentsAsync(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<Guid>> ListDocumentIdsAsync(
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Cursor paging by creation time and document id of the last item seen. Both values are
    /// nullable, so the first call can pass no cursor.
    /// </summary>
    Task<IReadOnlyList<DocumentBackfillCursorItem>> ListDocumentIdsAfterAsync(
        DateTime? createdAtUtc,
        Guid? documentId,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Bundle listing has search, sort, paging and a version filter, but no document type or folder
    /// options.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListByBundleAsync(
        Guid bundleId,
        string? search = null,
        string? sortBy = null,
        bool sortDesc = true,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default,
        FileArtifactVersionFilter versionFilter = FileArtifactVersionFilter.Newest);
    /// <summary>
    /// The single-owner aggregate is nullable, while ListOwnerUsageAsync returns aggregates for all
    /// owners it covers.
    /// </summary>
    Task<OwnerStorageUsageAggregate?> GetOwnerUsageAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<OwnerStorageUsageAggregate>> ListOwnerUsageAsync(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// excludeArtifactId lets a caller leave one artifact out when asking whether a newer version
    /// exists.
    /// </summary>
    Task<bool> HasNewerVersionAsync(Guid artifactId, Guid? excludeArtifactId = null, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<FileArtifact>> ListVersionLineageAsync(Guid documentId, CancellationToken cancellationToken = default);
    /// <summary>
    /// newParentId is nullable, so children can be relinked to another artifact or to no parent;
    /// the int is the count reported.
    /// </summary>
    Task<int> RelinkVersionChildrenAsync(Guid artifactId, Guid? newParentId, CancellationToken cancellationToken = default);
}
