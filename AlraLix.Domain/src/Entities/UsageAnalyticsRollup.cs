/*
 * Holds one aggregated metric for a dataset, granularity and scope over the bucket from
 * BucketStartUtc to BucketEndUtc. It has up to three optional key/value dimensions and Count, Sum,
 * Min, Max and Last statistics. RollupKey is a separate string field, and the class does not
 * derive it from those parts.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class UsageAnalyticsRollup
{
    /// <summary>
    /// Maximum lengths for the string columns; nothing here truncates or rejects longer values.
    /// </summary>
    public const int RollupKeyMaxLength = 512;
    public const int MetricNameMaxLength = 128;
    public const int DimensionKeyMaxLength = 64;
    public const int DimensionValueMaxLength = 160;

    public Guid Id { get; set; }
    public string RollupKey { get; set; } = string.Empty;
    public UsageAnalyticsDataset Dataset { get; set; }
    public UsageAnalyticsGranularity Granularity { get; set; } = UsageAnalyticsGranularity.Hourly;
    public string MetricName { get; set; } = string.Empty;
    public UsageAnalyticsScopeType ScopeType { get; set; }
    public Guid? ScopeId { get; set; }
    public string? Dimension1Key { get; set; }
    public string? Dimension1Value { get; set; }
    public string? Dimension2Key { get; set; }
    public string? Dimension2Value { get; set; }
    public string? Dimension3Key { get; set; }
    public string? Dimension3Value { get; set; }
    public DateTime BucketStartUtc { get; set; }
    public DateTime BucketEndUtc { get; set; }
    public long Count { get; set; }
    public double Sum { get; set; }
    public double Min { get; set; }
    public double Max { get; set; }
    public double Last { get; set; }
    public DateTime AggregatedAtUtc { get; set; }
}
