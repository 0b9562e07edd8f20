/*
 * Persistence contract for compute provisioning requests. It covers lookup by id or the active
 * request per job, a list of active requests, a match for the oldest request waiting on a worker,
 * adds and updates.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IComputeProvisioningRequestRepository
{
    Task<ComputeProvisioningRequest?> GetByIdAsync(
        Guid id,
        CancellationToken cancellationToken = default);

    Task<ComputeProvisioningRequest?> GetActiveForJobAsync(
        Guid jobId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ComputeProvisioningRequest>> ListActiveAsync(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Matching takes a pipeline, a capability class and a WorkerProvider; the nullable result
    /// names at most one request.
    /// </summary>
    Task<ComputeProvisioningRequest?> FindOldestWaitingForWorkerAsync(
        string pipeline,
        string capabilityClass,
        WorkerProvider provider,
        CancellationToken cancellationToken = default);

    Task AddAsync(
        ComputeProvisioningRequest request,
        CancellationToken cancellationToken = default);

    Task UpdateAsync(
        ComputeProvisioningRequest request,
        CancellationToken cancellationToken = default);
}
