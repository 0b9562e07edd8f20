/*
 * Describes one indexed text passage of a document. It holds the document's owner, spatial cluster
 * and location, storage bucket and object key, and the authorization stamps the passage was
 * written with.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models
{
    public sealed class SearchPassageDocument
    {
        public string Id { get; init; } = string.Empty;
        public Guid DocumentId { get; init; }
        public OwnerType OwnerType { get; init; }
        public Guid OwnerId { get; init; }
        public Guid? OrganizationId { get; init; }
        public Guid? SpatialClusterId { get; init; }
        public Guid? SpatialLocationId { get; init; }
        public SearchDocumentLibraryKind? DocumentLibraryKind { get; init; }
        public string? DocumentPath { get; init; }
        public string ResourceRevision { get; init; } = string.Empty;
        /// <summary>
        /// This and ChunkIndex are non-nullable, unlike the matching SearchCandidate fields. When a
        /// value is not set, it defaults to 0.
        /// </summary>
        public int AuthorizationMetadataSchemaVersion { get; init; }
        public long? PermissionVersion { get; init; }
        public long? PolicyVersion { get; init; }
        public Guid? EntitlementVersionId { get; init; }
        public long? SearchProjectionGeneration { get; init; }
        public int? PageNumber { get; init; }
        public int ChunkIndex { get; init; }
        public string Title { get; init; } = string.Empty;
        public string FileName { get; init; } = string.Empty;
        public string ObjectKey { get; init; } = string.Empty;
        public string Bucket { get; init; } = string.Empty;
        public string? DocumentType { get; init; }
        public string Text { get; init; } = string.Empty;
        public Guid? CreatedByUserId { get; init; }
        /// <summary>
        /// These fields are named as UTC, but nothing here checks the DateTime kind.
        /// </summary>
        public DateTime CreatedAtUtc { get; init; }
        public DateTime? UpdatedAtUtc { get; init; }
    }
}
