/*
 * Declares storage for job execution attempts. An attempt is found by id, by assignment id, by job
 * and lease id, or as the active attempt of a job. Per worker, the active attempts can be counted,
 * and attempts whose leases have expired by a given time can be listed up to a limit.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IJobExecutionAttemptRepository
{
    Task<JobExecutionAttempt?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<JobExecutionAttempt?> GetByAssignmentIdAsync(Guid assignmentId, CancellationToken cancellationToken = default);
    Task<JobExecutionAttempt?> GetByJobAndLeaseAsync(Guid jobId, Guid leaseId, CancellationToken cancellationToken = default);
    Task<JobExecutionAttempt?> GetActiveForJobAsync(Guid jobId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns only a count, so checking a worker against any limit is left to the caller.
    /// </summary>
    Task<int> CountActiveForWorkerAsync(Guid workerId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<JobExecutionAttempt>> ListExpiredLeasesAsync(
        DateTime nowUtc,
        int limit,
        CancellationToken cancellationToken = default);

    Task AddAsync(JobExecutionAttempt attempt, CancellationToken cancellationToken = default);
    Task UpdateAsync(JobExecutionAttempt attempt, CancellationToken cancellationToken = default);
}
