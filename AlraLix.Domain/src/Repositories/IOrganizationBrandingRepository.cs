/*
 * Stores branding looked up by organization id. A nullable result allows for an organization with
 * no branding, and separate add and update methods leave the choice between them to the caller.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationBrandingRepository
{
    Task<OrganizationBranding?> GetByOrganizationIdAsync(Guid organizationId, CancellationToken cancellationToken = default);
    Task AddAsync(OrganizationBranding branding, CancellationToken cancellationToken = default);
    Task UpdateAsync(OrganizationBranding branding, CancellationToken cancellationToken = default);
}
