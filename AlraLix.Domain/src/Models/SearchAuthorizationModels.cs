/*
 * Defines the records that turn a caller's requested search scope into an authorization plan. A
 * scope request names an owner and the organization, cluster and location ids asked for. Its lists
 * default to empty and shared items are included by default. A plan holds a fingerprint, the
 * effective scope filter and one entry per organization. Each entry pairs that organization's
 * metadata with the cluster, location, document and spatial-metadata location ids it allows.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models
{
    public sealed record SearchAuthorizationScopeRequest
    {
        public SearchAuthorizationScopeRequest()
        {
            OrganizationIds = Array.Empty<Guid>();
            ClusterIds = Array.Empty<Guid>();
            LocationIds = Array.Empty<Guid>();
            IncludeShared = true;
        }

        public OwnerType? OwnerType { get; init; }
        public Guid? OwnerId { get; init; }
        public IReadOnlyCollection<Guid> OrganizationIds { get; init; }
        public IReadOnlyCollection<Guid> ClusterIds { get; init; }
        public IReadOnlyCollection<Guid> LocationIds { get; init; }
        public bool IncludeShared { get; init; }
    }

    public sealed record SearchAuthorizationOrganizationPlan
    {
        public SearchAuthorizationOrganizationPlan()
        {
            ClusterIds = Array.Empty<Guid>();
            LocationIds = Array.Empty<Guid>();
            DocumentIds = Array.Empty<Guid>();
            SpatialMetadataLocationIds = Array.Empty<Guid>();
        }

        /// <summary>
        /// Required, so an organization entry cannot be built without its version metadata.
        /// </summary>
        public required SearchAuthorizationMetadata Metadata { get; init; }
        public IReadOnlyCollection<Guid> ClusterIds { get; init; }
        public IReadOnlyCollection<Guid> LocationIds { get; init; }
        public IReadOnlyCollection<Guid> DocumentIds { get; init; }
        public IReadOnlyCollection<Guid> SpatialMetadataLocationIds { get; init; }
    }

    public sealed record SearchAuthorizationPlan
    {
        public SearchAuthorizationPlan()
        {
            Organizations = Array.Empty<SearchAuthorizationOrganizationPlan>();
        }

        public required string Fingerprint { get; init; }
        public required SearchScopeFilter EffectiveScope { get; init; }
        public IReadOnlyList<SearchAuthorizationOrganizationPlan> Organizations { get; init; }

        /// <summary>
        /// Each read builds the union of one id list across all organization entries and removes
        /// duplicates. For example, two organizations that both list cluster X give [X]. With no
        /// entries the result is empty. The result is not cached, so every access repeats the work,
        /// and the same applies to the three properties below.
        /// </summary>
        public IReadOnlyCollection<Guid> ClusterIds =>
            Organizations.SelectMany(item => item.ClusterIds).Distinct().ToArray();

        public IReadOnlyCollection<Guid> LocationIds =>
            Organizations.SelectMany(item => item.LocationIds).Distinct().ToArray();

        public IReadOnlyCollection<Guid> DocumentIds =>
            Organizations.SelectMany(item => item.DocumentIds).Distinct().ToArray();

        public IReadOnlyCollection<Guid> SpatialMetadataLocationIds =>
            Organizations.SelectMany(item => item.SpatialMetadataLocationIds).Distinct().ToArray();
    }
}
