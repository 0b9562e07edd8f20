/*
 * Logs one action a user took on a recorded search impression, optionally tied to a result, its
 * rank, a dwell time or a reformulated term.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class SearchInteraction
{
    public Guid Id { get; set; }

    public Guid SearchImpressionId { get; set; }

    public SearchImpression SearchImpression { get; set; } = null!;

    public Guid InteractedByUserId { get; set; }

    public SearchInteractionAction Action { get; set; }

    public string? ResultId { get; set; }

    public SearchResultKind? ResultType { get; set; }

    public int? RankPosition { get; set; }

    /// <summary>
    /// Null when no dwell time was recorded for the action.
    /// </summary>
    public int? DwellMilliseconds { get; set; }

    public string? ReformulatedTerm { get; set; }

    public DateTime OccurredAtUtc { get; set; }
}
