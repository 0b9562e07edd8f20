/*
 * Write-side store for analytics rollups. Rollups are addressed singly by a rollup key string,
 * listed by optional filters, upserted one at a time or in bulk, and deleted by window.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IUsageAnalyticsRollupRepository
{
    Task<UsageAnalyticsRollup?> GetByRollupKeyAsync(string rollupKey, CancellationToken cancellationToken = default);
    /// <summary>
    /// Every filter is nullable and defaults to null.
    /// </summary>
    Task<IReadOnlyList<UsageAnalyticsRollup>> ListAsync(
        UsageAnalyticsDataset? dataset = null,
        UsageAnalyticsGranularity? granularity = null,
        DateTime? fromBucketStartUtc = null,
        DateTime? toBucketStartUtc = null,
        CancellationToken cancellationToken = default);
    Task UpsertAsync(UsageAnalyticsRollup rollup, CancellationToken cancellationToken = default);
    Task UpsertRangeAsync(IEnumerable<UsageAnalyticsRollup> rollups, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike ListAsync, granularity and both bounds are required here; only dataset stays
    /// optional.
    /// </summary>
    Task DeleteWindowAsync(
        UsageAnalyticsGranularity granularity,
        DateTime fromBucketStartUtc,
        DateTime toBucketStartUtc,
        UsageAnalyticsDataset? dataset = null,
        CancellationToken cancellationToken = default);
}
