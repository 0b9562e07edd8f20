/*
 * Tracks lifetime job usage per organization. It reads the usage, adds a baseline record, and
 * reconciles from charges, which returns the reconciled usage entity.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationLifetimeJobUsageRepository
{
    Task<OrganizationLifetimeJobUsage?> GetAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);
    Task AddBaselineAsync(
        OrganizationLifetimeJobUsage usage,
        CancellationToken cancellationToken = default);
    Task<OrganizationLifetimeJobUsage> ReconcileUsageFromChargesAsync(
        OrganizationLifetimeJobUsageReconciliation reconciliation,
        CancellationToken cancellationToken = default);
}
