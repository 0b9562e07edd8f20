/*
 * Describes which owner, organizations, clusters and locations a search may return. The three
 * plain lists default to empty arrays.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models
{
    public sealed class SearchScopeFilter
    {
        public OwnerType? OwnerType { get; init; }
        public Guid? OwnerId { get; init; }
        public IReadOnlyCollection<Guid> OrganizationIds { get; init; } = Array.Empty<Guid>();
        public IReadOnlyCollection<Guid> ClusterIds { get; init; } = Array.Empty<Guid>();
        public IReadOnlyCollection<Guid> LocationIds { get; init; } = Array.Empty<Guid>();
        /// <summary>
        /// These lists have no default, so null (not set) stays distinct from an empty list.
        /// </summary>
        public IReadOnlyCollection<Guid>? AuthorizedLocationIds { get; init; }
        public IReadOnlyCollection<Guid>? AuthorizedDocumentIds { get; init; }
        public IReadOnlyCollection<Guid>? AuthorizedSpatialMetadataLocationIds { get; init; }
    }
}
