/*
 * Keeps one authorization state per organization, with get, add and update, plus a permission mode
 * inventory.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationAuthorizationStateRepository
{
    Task<OrganizationAuthorizationState?> GetAsync(Guid organizationId, CancellationToken cancellationToken = default);
    Task AddAsync(OrganizationAuthorizationState state, CancellationToken cancellationToken = default);
    Task UpdateAsync(OrganizationAuthorizationState state, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes no organization id, so the inventory is not scoped to one organization.
    /// </summary>
    Task<OrganizationPermissionModeInventory> GetModeInventoryAsync(CancellationToken cancellationToken = default);
}
