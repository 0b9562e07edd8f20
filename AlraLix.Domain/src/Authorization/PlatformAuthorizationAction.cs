/*
 * Lists the actions reserved for platform administrators, each keyed by a string constant and
 * paired with its minimum admin role.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Authorization;

/// <summary>Platform-only trusted actions.</summary>
public static class PlatformAuthorizationActions
{
    public const string OrganizationCapacityManage = "OrganizationCapacityManage";
    public const string EntitlementPolicyManage = "EntitlementPolicyManage";
    public const string PipelineScriptsManage = "PipelineScriptsManage";

    /// <summary>
    /// All three actions require AdminRole.Full and are marked as not assignable within an
    /// organization.
    /// </summary>
    public static IReadOnlyList<PlatformAuthorizationActionDescriptor> All { get; } =
        System.Array.AsReadOnly<PlatformAuthorizationActionDescriptor>(
        [
            new(OrganizationCapacityManage, AdminRole.Full, false),
            new(EntitlementPolicyManage, AdminRole.Full, false),
            new(PipelineScriptsManage, AdminRole.Full, false)
        ]);
}

/// <summary>Compiled platform action, scope, and minimum role.</summary>
public sealed record PlatformAuthorizationActionDescriptor(
    string Key,
    AdminRole MinimumAdminRole,
    bool IsOrganizationAssignable);
