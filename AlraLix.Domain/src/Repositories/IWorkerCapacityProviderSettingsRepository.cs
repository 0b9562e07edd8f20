/*
 * Stores capacity settings, one entry per WorkerProvider value, which can be listed, read by
 * provider or upserted.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IWorkerCapacityProviderSettingsRepository
{
    Task<IReadOnlyList<WorkerCapacityProviderSettings>> ListAsync(CancellationToken cancellationToken = default);
    Task<WorkerCapacityProviderSettings?> GetByProviderAsync(WorkerProvider provider, CancellationToken cancellationToken = default);
    Task UpsertAsync(WorkerCapacityProviderSettings settings, CancellationToken cancellationToken = default);
}
