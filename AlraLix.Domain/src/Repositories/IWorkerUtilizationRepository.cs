/*
 * Stores utilization samples per worker, which are appended in batches and read back over an
 * observed time range.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IWorkerUtilizationRepository
{
    Task AddSamplesAsync(
        Guid workerId,
        IReadOnlyList<WorkerUtilizationSample> samples,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The range is given by two UTC bounds of observation time.
    /// </summary>
    Task<IReadOnlyList<WorkerUtilizationSample>> ListSamplesAsync(
        Guid workerId,
        DateTime observedFromUtc,
        DateTime observedToUtc,
        CancellationToken cancellationToken = default);
}
