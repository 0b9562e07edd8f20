/*
 * Declares immutable positional records that carry flags for permission cleanup actions and for
 * the protected organization owner relation. They hold data only, and no code here converts
 * between the two cleanup records, which have the same shape.
 */
namespace AlraLix.Domain.Authorization;

/// <summary>
/// A descriptor never equals a semantics snapshot holding identical values, because record equality
/// also compares the runtime type.
/// </summary>
public sealed record PermissionCleanupActionDescriptor(
    string Key,
    string RequiredUnderlyingCapabilityKey,
    bool ExactTargetOnly,
    bool EntitlementControllable,
    bool GrantsDiscovery,
    bool AllowsRequesterAuthority,
    bool AllowsProtectedOwnerAuthority,
    bool AllowsPlatformAuthority);

public sealed record PermissionCleanupActionSemanticsSnapshot(
    string Key,
    string RequiredUnderlyingCapabilityKey,
    bool ExactTargetOnly,
    bool EntitlementControllable,
    bool GrantsDiscovery,
    bool AllowsRequesterAuthority,
    bool AllowsProtectedOwnerAuthority,
    bool AllowsPlatformAuthority);

/// <summary>
/// The positional parameters become init-only properties, so a changed snapshot is made by copying
/// with a with-expression.
/// </summary>
public sealed record ProtectedOrganizationOwnerSemanticsSnapshot(
    string RelationKey,
    bool IsAssignable,
    bool IsDelegable,
    bool RequiresStepUp,
    bool RequiresAtLeastOnePerOrganization);
