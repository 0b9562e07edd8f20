/*
 * Declares storage for job pipeline log files, read by id or listed per job or per job and
 * attempt.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IJobPipelineLogFileRepository
{
    Task<JobPipelineLogFile?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<JobPipelineLogFile>> ListByJobAsync(Guid jobId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<JobPipelineLogFile>> ListByJobAttemptAsync(Guid jobId, Guid attemptId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a JobPipelineLogFile, so callers should use the returned object, which may be the
    /// stored record rather than the one passed.
    /// </summary>
    Task<JobPipelineLogFile> AddOrReplaceAsync(JobPipelineLogFile file, CancellationToken cancellationToken = default);
}
