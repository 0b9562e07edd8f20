namespace AlraLix.Domain.Authorization;

/// <summary>
/// From AppliesFromValue on, the capability also needs RequiredCapabilityKey at
/// RequiredMinimumValue or higher, held by the same principal when SamePrincipal is true.
/// </summary>
public sealed record PermissionCapabilityDependencyRule(
    string RequiredCapabilityKey,
    PermissionAssignmentValue RequiredMinimumValue,
    PermissionAssignmentValue AppliesFromValue,
    bool SamePrincipal);
