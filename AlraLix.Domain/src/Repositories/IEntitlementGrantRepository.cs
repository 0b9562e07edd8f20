using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories
{
    /// <summary>
    /// Grants are keyed by owner type plus owner id plus entitlement, so one holder has at most one
    /// record per entitlement. A null offset or limit leaves that side of the page unbounded;
    /// GetAsync returns null when no grant exists.
    /// </summary>
    public interface IEntitlementGrantRepository
    {
        /// <summary>
        /// Lista concessões de um owner (com paginação opcional).
        /// </summary>
        Task<IReadOnlyList<EntitlementGrant>> ListByOwnerAsync(
            OwnerType ownerType,
            Guid ownerId,
            int? offset = null,
            int? limit = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Obtém o registro atual de uma entitlement específica para um owner.
        /// </summary>
        Task<EntitlementGrant?> GetAsync(
            OwnerType ownerType,
            Guid ownerId,
            Entitlement entitlement,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Adiciona ou atualiza a concessão (por owner + entitlement).
        /// </summary>
        Task AddOrUpdateAsync(EntitlementGrant grant, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove a concessão específica (não afeta outras).
        /// </summary>
        Task RemoveAsync(EntitlementGrant grant, CancellationToken cancellationToken = default);
    }
}
