/*
 * Names the kinds of entitlement descriptor: permission capability, operational limit, or cleanup
 * action.
 */
namespace AlraLix.Domain.Authorization;

public enum EntitlementDescriptorKind
{
    PermissionCapability,
    OperationalLimit,
    CleanupAction,
}
