/*
 * Carries one search hit of any result kind. It holds the hit's owner, its optional organization,
 * cluster, location and document placement, the authorization stamps attached to it, display text
 * and a score.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models
{
    public sealed class SearchCandidate
    {
        public SearchResultKind Kind { get; init; }
        public Guid EntityId { get; init; }
        public OwnerType OwnerType { get; init; }
        public Guid OwnerId { get; init; }
        public Guid? OrganizationId { get; init; }
        public Guid? ClusterId { get; init; }
        public Guid? LocationId { get; init; }
        public Guid? DocumentId { get; init; }
        public SearchDocumentLibraryKind? DocumentLibraryKind { get; init; }
        public string? DocumentPath { get; init; }
        public string ResourceRevision { get; init; }
        /// <summary>
        /// These stamps are all nullable here, so a candidate can lack any of the values that
        /// SearchAuthorizationMetadata always has.
        /// </summary>
        public int? AuthorizationMetadataSchemaVersion { get; init; }
        public long? PermissionVersion { get; init; }
        public long? PolicyVersion { get; init; }
        public Guid? EntitlementVersionId { get; init; }
        public long? SearchProjectionGeneration { get; init; }
        public int? PageNumber { get; init; }
        public int? ChunkIndex { get; init; }
        public string Key { get; init; } = string.Empty;
        public string Title { get; init; } = string.Empty;
        public string? Subtitle { get; init; }
        public string? Snippet { get; init; }
        public string? FileName { get; init; }
        public string? Bucket { get; init; }
        public string? ObjectKey { get; init; }
        public Guid? CreatedByUserId { get; init; }
        /// <summary>
        /// Unlike the passage record, these names carry no Utc suffix. The DateTime kind is not
        /// checked.
        /// </summary>
        public DateTime CreatedAt { get; init; }
        public DateTime? UpdatedAt { get; init; }
        /// <summary>
        /// The value is stored as given, with no range or scale enforced here.
        /// </summary>
        public double LexicalScore { get; init; }
    }
}
