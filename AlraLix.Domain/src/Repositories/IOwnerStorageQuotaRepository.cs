/*
 * Declares storage quota persistence addressed by the pair of owner type and owner id. ListAsync
 * takes an optional owner type, so it can list quotas of one type or without that filter.
 * GetByOwnerAsync returns null when no quota exists for the pair.
 */
using System.Collections.Generic;
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IOwnerStorageQuotaRepository
{
    Task<OwnerStorageQuota?> GetByOwnerAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<OwnerStorageQuota>> ListAsync(
        OwnerType? ownerType = null,
        CancellationToken cancellationToken = default);

    Task AddAsync(OwnerStorageQuota quota, CancellationToken cancellationToken = default);

    Task UpdateAsync(OwnerStorageQuota quota, CancellationToken cancellationToken = default);
}
