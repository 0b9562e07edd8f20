/*
 * An immutable snapshot of a user's activity, membership, owner protection and group IDs.
 */
namespace AlraLix.Domain.Repositories;

public sealed record PermissionPrincipalLookup(
    Guid UserId,
    bool IsUserActive,
    Guid? MembershipId,
    bool IsProtectedOwner,
    IReadOnlyList<Guid> GroupIds,
    IReadOnlyList<Guid> LegacyContributorClusterIds);
