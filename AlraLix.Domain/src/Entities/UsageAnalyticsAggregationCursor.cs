/*
 * Records aggregation progress per dataset key and granularity, with Hourly as the default: the
 * last completed bucket's bounds plus attempt, success and error state.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class UsageAnalyticsAggregationCursor
{
    /// <summary>
    /// Length limits for DatasetKey and LastError; the class itself does not check values against
    /// them.
    /// </summary>
    public const int DatasetKeyMaxLength = 160;
    public const int ErrorMaxLength = 2000;

    public Guid Id { get; set; }
    public string DatasetKey { get; set; } = string.Empty;
    public UsageAnalyticsGranularity Granularity { get; set; } = UsageAnalyticsGranularity.Hourly;
    public DateTime? LastCompletedBucketStartUtc { get; set; }
    public DateTime? LastCompletedBucketEndUtc { get; set; }
    public DateTime? LastAttemptedAtUtc { get; set; }
    public DateTime? LastSucceededAtUtc { get; set; }
    public string? LastError { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
}
