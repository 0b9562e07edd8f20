using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// Represents the full current-time operational workload and capacity inventory
/// that feeds the analytics dashboard snapshot.
///
/// This model is intentionally broader than raw job counts because it also includes
/// worker runtime state, provisioning demand, async background tasks, browse/search
/// backlog, bundle/ZIP backlog, and artifact inventory totals.
/// </summary>
/// <param name="UsersTotal">Total number of user accounts currently known to the system.</param>
/// <param name="OrganizationsTotal">Total number of organizations currently known to the system.</param>
/// <param name="ArtifactCountTotal">Total number of stored artifact records across the system.</param>
/// <param name="ArtifactBytesTotal">Total byte size of all stored artifacts across the system.</param>
/// <param name="JobsQueued">Number of jobs currently waiting to be reserved by a worker.</param>
/// <param name="JobsReserved">Number of jobs currently reserved by workers but not yet executing.</param>
/// <param name="JobsRunning">Number of jobs currently executing on workers.</param>
/// <param name="WorkersActive">Number of workers currently known as ONLINE or DEGRADED.</param>
/// <param name="WorkersBusy">Number of ONLINE or DEGRADED workers that currently have a RUNNING job attached.</param>
/// <param name="ProvisioningRequestsPending">
/// Number of heartbeat-backed worker provisioning requests that are still PENDING.
/// This acts as a mostly-real-time indicator of outstanding worker provisioning demand.
/// </param>
/// <param name="BackgroundTasksQueued">Number of background tasks that are currently queued for processing.</param>
/// <param name="BackgroundTasksRunning">Number of background tasks that are currently running.</param>
/// <param name="SearchIndexingBacklog">
/// Number of browse/search indexing rows that are still pending, running, or in retry.
/// </param>
/// <param name="BundleZipBacklog">
/// Number of delivery/archive background tasks that are still queued, running, or waiting for retry.
/// </param>
public sealed record UsageAnalyticsCurrentSnapshot(
    long UsersTotal,
    long OrganizationsTotal,
    long ArtifactCountTotal,
    long ArtifactBytesTotal,
    long JobsQueued,
    long JobsReserved,
    long JobsRunning,
    long WorkersActive,
    long WorkersBusy,
    long ProvisioningRequestsPending,
    long BackgroundTasksQueued,
    long BackgroundTasksRunning,
    long SearchIndexingBacklog,
    long BundleZipBacklog)
{
    /// <summary>
    /// Empty current snapshot where all totals and current-state counters are zero.
    /// </summary>
    public static UsageAnalyticsCurrentSnapshot Empty { get; } = new(
        UsersTotal: 0,
        OrganizationsTotal: 0,
        ArtifactCountTotal: 0,
        ArtifactBytesTotal: 0,
        JobsQueued: 0,
        JobsReserved: 0,
        JobsRunning: 0,
        WorkersActive: 0,
        WorkersBusy: 0,
        ProvisioningRequestsPending: 0,
        BackgroundTasksQueued: 0,
        BackgroundTasksRunning: 0,
        SearchIndexingBacklog: 0,
        BundleZipBacklog: 0);
}

/// <summary>
/// Represents one organization membership row relevant to analytics-scope resolution.
/// </summary>
/// <param name="OrganizationId">Organization identifier.</param>
/// <param name="OrganizationName">Organization display name.</param>
/// <param name="Role">Role held by the user inside the organization.</param>
/// <param name="JoinedAtUtc">UTC timestamp when the user joined the organization.</param>
public sealed record UsageAnalyticsOrganizationMembership(
    Guid OrganizationId,
    string OrganizationName,
    Role Role,
    DateTime JoinedAtUtc);

/// <summary>
/// Describes the scoping mode for analytics queries.
/// </summary>
public readonly record struct UsageAnalyticsQueryScope(
    Enums.UsageAnalyticsScopeType ScopeType,
    Guid? ScopeId)
{
    /// <summary>
    /// Global scope with no organization-specific or user-specific filter.
    /// </summary>
    public static UsageAnalyticsQueryScope Global { get; } = new(
        Enums.UsageAnalyticsScopeType.Global,
        null);

    /// <summary>
    /// Indicates whether the scope is global.
    /// </summary>
    public bool IsGlobal => ScopeType == Enums.UsageAnalyticsScopeType.Global || ScopeId is null;

    /// <summary>
    /// Returns the scope identifier when required.
    /// </summary>
    public Guid RequiredScopeId =>
        ScopeId ?? throw new InvalidOperationException("Analytics scope id is required for non-global scopes.");

    /// <summary>
    /// Normalizes the runtime scope shape.
    ///
    /// Any scope without a concrete scope id is treated as global so that non-global
    /// scope types cannot accidentally drop required identifiers.
    /// </summary>
    public UsageAnalyticsQueryScope Normalize()
    {
        // A global scope type with a stale id, or any type with a null id, collapses to the shared
        // Global instance, so after normalizing, a non-global scope always carries an id and
        // RequiredScopeId on it never throws.
        return IsGlobal ? Global : this;
    }

    /// <summary>
    /// Builds a scope filtered to one organization. The id is stored as given; Guid.Empty is not
    /// rejected here and still counts as non-global, because IsGlobal only checks for null.
    /// </summary>
    public static UsageAnalyticsQueryScope ForOrganization(Guid organizationId)
    {
        // Record struct equality compares ScopeType and ScopeId, so two scopes built for the same
        // organization are equal and can serve as the same cache or dictionary key.
        return new UsageAnalyticsQueryScope(
            Enums.UsageAnalyticsScopeType.Organization,
            organizationId);
    }

    /// <summary>
    /// Builds a scope filtered to one user. As with organizations, the id is kept unchecked and the
    /// result stays non-global because the id is never null.
    /// </summary>
    public static UsageAnalyticsQueryScope ForUser(Guid userId)
    {
        // Normalize returns this value unchanged, since the scope type is User and the id is
        // present; only a missing id would turn it into Global.
        return new UsageAnalyticsQueryScope(
            Enums.UsageAnalyticsScopeType.User,
            userId);
    }
}

/// <summary>
/// Represents a point in three-dimensional space.
/// </summary>
public sealed record VolumePoint3D(
    double X,
    double Y,
    double Z);
