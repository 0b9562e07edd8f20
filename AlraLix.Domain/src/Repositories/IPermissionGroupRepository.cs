/*
 * Declares persistence for permission groups within an organization and for user membership in
 * those groups. Groups are found by id or by organization and normalized name, listed in pages,
 * added, updated and removed. Members are listed in pages, looked up by group and user id,
 * counted, added and removed.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionGroupRepository
{
    Task<PermissionGroup?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a name the caller has already normalized, so the lookup matches only names stored in
    /// the same normalized form.
    /// </summary>
    Task<PermissionGroup?> GetByNormalizedNameAsync(
        Guid organizationId,
        string normalizedName,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionGroup>> ListAsync(
        Guid organizationId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    Task AddAsync(PermissionGroup group, CancellationToken cancellationToken = default);

    Task UpdateAsync(PermissionGroup group, CancellationToken cancellationToken = default);

    Task RemoveAsync(PermissionGroup group, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionGroupMember>> ListMembersAsync(
        Guid groupId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    Task<PermissionGroupMember?> GetMemberAsync(
        Guid groupId,
        Guid userId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gives the member total, which a caller can use alongside the offset and limit of
    /// ListMembersAsync.
    /// </summary>
    Task<int> CountMembersAsync(Guid groupId, CancellationToken cancellationToken = default);

    Task AddMemberAsync(PermissionGroupMember member, CancellationToken cancellationToken = default);

    Task RemoveMemberAsync(PermissionGroupMember member, CancellationToken cancellationToken = default);
}
