/*
 * Read side of usage analytics: organization memberships for a user, rollups over a bucket window,
 * and a current snapshot.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

public interface IUsageAnalyticsReadRepository
{
    Task<IReadOnlyList<UsageAnalyticsOrganizationMembership>> ListOrganizationsForUserAsync(
        Guid userId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The window is half-open. With buckets starting at day D and day D+1, passing D and D+1
    /// selects only the bucket starting at D. scope follows the CancellationToken, so positional
    /// callers must name it.
    /// </summary>
    Task<IReadOnlyList<UsageAnalyticsRollup>> QueryRollupsAsync(
        IReadOnlyCollection<UsageAnalyticsDataset> datasets,
        UsageAnalyticsGranularity granularity,
        DateTime fromBucketStartUtcInclusive,
        DateTime toBucketStartUtcExclusive,
        IReadOnlyCollection<string>? metricNames = null,
        CancellationToken cancellationToken = default,
        UsageAnalyticsQueryScope? scope = null);
    /// <summary>
    /// The caller passes in the worker freshness threshold as an absolute UTC time instead of a
    /// duration; scope again trails the token.
    /// </summary>
    Task<UsageAnalyticsCurrentSnapshot> GetCurrentSnapshotAsync(
        DateTime workerFreshnessThresholdUtc,
        CancellationToken cancellationToken = default,
        UsageAnalyticsQueryScope? scope = null);
}
