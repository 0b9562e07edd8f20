namespace AlraLix.Domain.Services;

/// <summary>
/// Probes (with a bounded timeout) whether the Gartavan background-jobs backend is reachable.
/// Infrastructure (<c>RedisBackgroundJobsAvailabilityProbe</c>) implements it by pinging Redis;
/// background-job status refresh captures the result in advance. A degraded result fails the readiness/health check.
/// </summary>
public interface IBackgroundJobsAvailabilityProbe
{
    /// <summary>
    /// Callers read the result rather than catching exceptions, so a degraded backend is reported
    /// as a value and the cancellation token bounds how long the probe may wait.
    /// </summary>
    Task<BackgroundJobsAvailability> GetAvailabilityAsync(CancellationToken cancellationToken = default);
}
