using System.ComponentModel.DataAnnotations;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// Represents a single result that was displayed in a search response. Role: it describes what the user was shown and at
/// which rank/position so search analytics can later correlate impressions with clicks or other interactions.
/// </summary>
public sealed class SearchTelemetryImpressionResultRecord
{
    /// <summary>Stable display/result identifier used to correlate with clicks.</summary>
    [Required, StringLength(256)]
    public string ResultId { get; init; } = string.Empty;

    /// <summary>Canonical result kind of the impression.</summary>
    public SearchResultKind ResultType { get; init; }

    /// <summary>1-based final rank/position in the ordered search results list shown to the user.</summary>
    public int RankPosition { get; init; }

    /// <summary>Final user-visible relevance score for the result.</summary>
    public double Score { get; init; }

    /// <summary>Owner boundary for optional scoping of the impression record.</summary>
    public OwnerType OwnerType { get; init; }

    /// <summary>Scoped owner id used for optional scoping and retention/privacy filtering.</summary>
    public Guid OwnerId { get; init; }

    /// <summary>Resolved organization scope when the impression targets org data.</summary>
    public Guid? OrganizationId { get; init; }

    /// <summary>Cluster scope for cluster-surface impressions.</summary>
    public Guid? ClusterId { get; init; }

    /// <summary>Location scope for location-bound impressions.</summary>
    public Guid? LocationId { get; init; }

    /// <summary>Document scope for chunk impressions.</summary>
    public Guid? DocumentId { get; init; }

    /// <summary>1-based source page number for document chunk impressions.</summary>
    public int? PageNumber { get; init; }

    /// <summary>Chunk sequence within the parent document for chunk impressions.</summary>
    public int? ChunkIndex { get; init; }

    /// <summary>Document file name or document title used for grouped UI/result presentation.</summary>
    public string? FileName { get; init; }
}

/// <summary>
/// Represents one follow-up user interaction with a prior search result set. Role: click, preview, navigate, and save
/// records are kept separately so search analytics can later measure success signals such as MRR, CTR, dwell time,
/// and reformulation without changing mutable core tables.
/// </summary>
public sealed class SearchTelemetryInteractionRecord
{
    /// <summary>Logical parent search identifier.</summary>
    [Required]
    public Guid SearchId { get; init; }

    /// <summary>Acting user responsible for the interaction.</summary>
    [Required]
    public Guid ActingUserId { get; init; }

    /// <summary>Interaction action, e.g. click/preview/navigate/save.</summary>
    [Required]
    public SearchInteractionAction Action { get; init; }

    /// <summary>Optional impression id the user interacted with.</summary>
    [StringLength(256)]
    public string? ResultId { get; init; }

    /// <summary>Optional interacted result kind.</summary>
    public SearchResultKind? ResultType { get; init; }

    /// <summary>Optional 1-based rank/position the user clicked within the original ordered results list.</summary>
    public int? RankPosition { get; init; }

    /// <summary>Optional dwell/time-on-preview duration in milliseconds.</summary>
    public int? DwellMilliseconds { get; init; }

    /// <summary>Optional reformulated query term emitted after the user changes the prior query.</summary>
    [StringLength(200)]
    public string? ReformulatedTerm { get; init; }

    /// <summary>UTC interaction timestamp.</summary>
    public DateTime OccurredAtUtc { get; init; }
}
