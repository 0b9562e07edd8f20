/*
 * Keeps aggregation cursors addressed by a dataset key string together with a granularity. Each
 * cursor can be read singly or all at once, and is written only through an upsert.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IUsageAnalyticsAggregationCursorRepository
{
    Task<UsageAnalyticsAggregationCursor?> GetAsync(
        string datasetKey,
        UsageAnalyticsGranularity granularity,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<UsageAnalyticsAggregationCursor>> ListAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Upsert lets the first write and later writes of a cursor use the same call.
    /// </summary>
    Task UpsertAsync(UsageAnalyticsAggregationCursor cursor, CancellationToken cancellationToken = default);
}
