/*
 * Defines request and response shapes for universal search, search suggestions, interaction
 * feedback and index task status. A search request and a suggestion request both pair a Term with
 * a SearchScopeDto. The search response returns a SearchId together with the result items. An
 * interaction request sends that SearchId back with a result's string Id, an action and an
 * optional rank, which ties the feedback to a single search.
 */
using AlraLix.Contracts.Spatial;

namespace AlraLix.Contracts.Search;

/// <summary>
/// An error body with a single message that starts empty.
/// </summary>
public sealed class SearchErrorResponse
{
    public string Error { get; set; } = string.Empty;
}

/// <summary>
/// Both lists start empty and Execution starts as a new instance, so none of them is null after
/// construction; the assistant answer and its language are optional.
/// </summary>
public class UniversalSearchResponse
{
    public Guid SearchId { get; set; }
    public bool HasNextPage { get; set; }
    public List<SearchResultItemDto> Items { get; set; } = [];
    public List<SearchSuggestionItemDto> SuggestedTerms { get; set; } = [];
    public SearchExecutionInfoDto Execution { get; set; } = new();
    public string? AssistantAnswer { get; set; }
    public string? AssistantAnswerLanguage { get; set; }
}

/// <summary>
/// Flags reporting which search features took effect for one response; every flag starts false.
/// </summary>
public class SearchExecutionInfoDto
{
    public SearchModeDto AppliedMode { get; set; }
    public bool AiRerankingApplied { get; set; }
    public bool ExtractiveAnswersApplied { get; set; }
    public bool NaturalLanguagePivoted { get; set; }
    public bool AssistantAnswerApplied { get; set; }
}

/// <summary>
/// Id is a string, matching the type of SearchInteractionRequest.ResultId. Source starts as a new
/// instance, while the snippet, highlight, extracted answer and document link are optional.
/// </summary>
public class SearchResultItemDto
{
    public string Id { get; set; } = string.Empty;
    public SearchResultTypeDto Type { get; set; }
    public string Title { get; set; } = string.Empty;
    public double Score { get; set; }
    public SearchResultSourceDto Source { get; set; } = new();
    public string? Subtitle { get; set; }
    public string? Snippet { get; set; }
    public string? Highlight { get; set; }
    public string? ExtractedAnswer { get; set; }
    public double? ExtractedAnswerConfidence { get; set; }
    public PresignedDownloadResponse? DocumentLink { get; set; }
}

public class SearchResultSourceDto
{
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public Guid? OrganizationId { get; set; }
    public Guid? ClusterId { get; set; }
    public Guid? LocationId { get; set; }
    public Guid? DocumentId { get; set; }
    public int? PageNumber { get; set; }
    public int? ChunkIndex { get; set; }
    public string? FileName { get; set; }
}

/// <summary>
/// Every filter is nullable and left null by default, so a new scope carries no owner or id lists;
/// IncludeShared is the only property that defaults to true.
/// </summary>
public class SearchScopeDto
{
    public OwnerTypeDto? OwnerType { get; set; }
    public Guid? OwnerId { get; set; }
    public List<Guid>? OrganizationIds { get; set; }
    public List<Guid>? ClusterIds { get; set; }
    public List<Guid>? LocationIds { get; set; }
    public bool IncludeShared { get; set; } = true;
}

public class SearchInteractionRequest
{
    public Guid SearchId { get; set; }
    public string? ResultId { get; set; }
    public SearchInteractionActionDto Action { get; set; }
    public SearchResultTypeDto? ResultType { get; set; }
    public int? RankPosition { get; set; }
    public int? DwellMilliseconds { get; set; }
    public string? ReformulatedTerm { get; set; }
}

public class UniversalSearchRequest
{
    public string Term { get; set; } = string.Empty;
    public SearchScopeDto Scope { get; set; } = new();
}

public class SearchSuggestionRequest
{
    public string Term { get; set; } = string.Empty;
    public SearchScopeDto Scope { get; set; } = new();
}

public class SearchSuggestionResponse
{
    public List<SearchSuggestionItemDto> Suggestions { get; set; } = [];
}

/// <summary>
/// Start and Length mark a span; for example, Start 4 with Length 3 covers positions 4, 5 and 6.
/// </summary>
public class SearchSuggestionCorrectionSpanDto
{
    public int Start { get; set; }
    public int Length { get; set; }
}

/// <summary>
/// Progress is given both as ProgressPercent and as ProgressBytes out of TotalBytes. These are
/// separate fields, and nothing here derives one from the other. Every timestamp after
/// RequestedAtUtc is nullable.
/// </summary>
public class SearchIndexTaskStatusDto
{
    public Guid TaskId { get; set; }
    public string Type { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
}
