/*
 * Records one search as shown to a user: the term, the mode applied, the scope and filter ids,
 * whether shared content was included, the result count and whether another page exists. Each
 * ranked result is stored as a SearchImpressionResult and later actions as SearchInteraction rows.
 * Both child collections start empty rather than null.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class SearchImpression
{
    public Guid Id { get; set; }

    public Guid SearchedByUserId { get; set; }

    public DateTime SearchedAtUtc { get; set; }

    public bool IncludeShared { get; set; }

    public bool HasNextPage { get; set; }

    public int ResultCount { get; set; }

    public OwnerType? ScopeOwnerType { get; set; }

    public Guid? ScopeOwnerId { get; set; }

    public string? AuthorizationFingerprint { get; set; }

    public string Term { get; set; } = string.Empty;

    public string AppliedMode { get; set; } = string.Empty;

    /// <summary>
    /// The filter arrays start empty, so an unfiltered search stores empty arrays, not nulls.
    /// </summary>
    public Guid[] OrganizationIds { get; set; } = [];

    public Guid[] ClusterIds { get; set; } = [];

    public Guid[] LocationIds { get; set; } = [];

    public ICollection<SearchImpressionResult> Results { get; set; } = [];

    public ICollection<SearchInteraction> Interactions { get; set; } = [];
}

public class SearchImpressionResult
{
    public Guid Id { get; set; }

    public Guid SearchImpressionId { get; set; }

    public SearchImpression SearchImpression { get; set; } = null!;

    public SearchResultKind ResultType { get; set; }

    public int RankPosition { get; set; }

    /// <summary>
    /// A string rather than a Guid, so one column can hold ids of any SearchResultKind.
    /// </summary>
    public string ResultId { get; set; } = string.Empty;

    public double Score { get; set; }

    public OwnerType OwnerType { get; set; }

    public Guid OwnerId { get; set; }

    public Guid? OrganizationId { get; set; }

    public Guid? ClusterId { get; set; }

    public Guid? LocationId { get; set; }

    /// <summary>
    /// The document, page, chunk and file name fields are nullable for results that don't point
    /// into a document.
    /// </summary>
    public Guid? DocumentId { get; set; }

    public int? PageNumber { get; set; }

    public int? ChunkIndex { get; set; }

    public string? FileName { get; set; }
}
