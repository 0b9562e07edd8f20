/*
 * Declares one read that lists entitlement compatibility references marked as referenced.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IEntitlementCompatibilityReferenceRepository
{
    Task<IReadOnlyList<EntitlementCompatibilityReference>> ListReferencedAsync(
        CancellationToken cancellationToken = default);
}
