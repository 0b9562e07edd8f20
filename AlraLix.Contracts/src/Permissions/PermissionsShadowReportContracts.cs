/*
 * Shapes for comparing a legacy permission evaluation with a new one. Individual difference rows
 * and process-wide timing metrics are bundled into a per-organization report, and a review request
 * and result complete the set. Actors and resources appear only as hash strings. Each row carries
 * the legacy and new final values and expiries side by side.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

public sealed class PermissionShadowReportRowDto
{
    public DateTime ObservedAtUtc { get; set; }

    public string ActorHash { get; set; } = string.Empty;

    public string ResourceHash { get; set; } = string.Empty;

    public string Surface { get; set; } = string.Empty;

    public string CapabilityKey { get; set; } = string.Empty;

    public string DifferenceKind { get; set; } = string.Empty;

    public string LegacyFinalValue { get; set; } = string.Empty;

    public string NewFinalValue { get; set; } = string.Empty;

    /// <summary>
    /// Both expiries are nullable, so a row can show one side with an expiry and the other without.
    /// </summary>
    public DateTime? LegacyValidUntilUtc { get; set; }

    public DateTime? NewValidUntilUtc { get; set; }
}

public sealed class PermissionShadowMetricsDto
{
    public long ObservationCount { get; set; }

    public long DifferenceCount { get; set; }

    public long SinkFailureCount { get; set; }

    /// <summary>
    /// Cumulative microsecond totals as longs; an average per observation needs dividing by
    /// ObservationCount.
    /// </summary>
    public long TotalLegacyEvaluationMicroseconds { get; set; }

    public long TotalNewEvaluationMicroseconds { get; set; }

    public long TotalComparisonMicroseconds { get; set; }
}

public sealed class PermissionShadowReportDto
{
    public Guid OrganizationId { get; set; }

    public int ObservationCount { get; set; }

    /// <summary>
    /// Report counts are ints, whereas the process metrics above use longs.
    /// </summary>
    public int DifferenceCount { get; set; }

    public int AccessExpansionCount { get; set; }

    public int AccessLossCount { get; set; }

    public int ExpiryDifferenceCount { get; set; }

    public IReadOnlyList<PermissionShadowReportRowDto> Rows { get; set; } = [];

    public PermissionShadowMetricsDto ProcessMetrics { get; set; } = new();
}

public sealed class PermissionShadowReviewRequestDto
{
    public DateTime ObservedSinceUtc { get; set; }

    /// <summary>
    /// The request supplies an expected difference count; the result reports DifferenceCount and
    /// adds a SHA-256 string of the report.
    /// </summary>
    public int ExpectedDifferenceCount { get; set; }

    public Guid CorrelationId { get; set; }

    public string Reason { get; set; } = string.Empty;
}

public sealed class PermissionShadowReviewResultDto
{
    public Guid OrganizationId { get; set; }

    public Guid CorrelationId { get; set; }

    public DateTime ObservedSinceUtc { get; set; }

    public DateTime ObservedThroughUtc { get; set; }

    public int DifferenceCount { get; set; }

    public string ReportSha256 { get; set; } = string.Empty;

    public bool ExplicitApproval { get; set; }

    public DateTime ReviewedAtUtc { get; set; }
}
