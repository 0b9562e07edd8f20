/*
 * Pairs a capability key with the permission ceiling value recorded for it.
 */
namespace AlraLix.Domain.Authorization;

public sealed record EntitlementPermissionCeiling(
    string CapabilityKey,
    PermissionCeilingValue Value);
