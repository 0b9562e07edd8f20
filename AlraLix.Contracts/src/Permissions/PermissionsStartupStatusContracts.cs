/*
 * Describes the permission catalog: a schema version and identity for it and for a linked policy
 * catalog with its SHA-256 string, then lists of capabilities, cleanup actions, platform actions
 * and operational limits. Each capability carries its valid values, scopes and evaluation
 * contexts, several flags, and three kinds of rules (gate, action and dependency), plus a ceiling
 * type and its valid values. Nearly every enumerated value is a string, so this type does not
 * constrain them. All lists default to empty.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

public sealed class PermissionCatalogDto
{
    public int SchemaVersion { get; set; }

    public string Identity { get; set; } = string.Empty;

    public int PolicyCatalogSchemaVersion { get; set; }

    public string PolicyCatalogIdentity { get; set; } = string.Empty;

    public string PolicyCatalogSha256 { get; set; } = string.Empty;

    public List<PermissionCatalogCapabilityDto> Capabilities { get; set; } = [];

    public List<PermissionCleanupActionDto> CleanupActions { get; set; } = [];

    public List<PlatformAuthorizationActionDto> PlatformActions { get; set; } = [];

    public List<OperationalLimitDescriptorDto> OperationalLimits { get; set; } = [];
}

public sealed class PermissionCatalogCapabilityDto
{
    public string Key { get; set; } = string.Empty;

    public string AssignmentValueFamily { get; set; } = string.Empty;

    /// <summary>
    /// Assignment values and mutation values are separate lists, so a value can be valid in one and
    /// absent from the other.
    /// </summary>
    public List<string> ValidAssignmentValues { get; set; } = [];

    public List<string> ValidMutationValues { get; set; } = [];

    /// <summary>
    /// Scopes are objects rather than strings, so each can also state whether it accepts a document
    /// path.
    /// </summary>
    public List<PermissionCatalogScopeDto> ValidAssignmentScopes { get; set; } = [];

    public List<string> ValidEvaluationContexts { get; set; } = [];

    public bool IsDelegable { get; set; }

    public bool IsAdministrative { get; set; }

    public bool EntitlementControllable { get; set; }

    public bool IsExactTargetCleanup { get; set; }

    public bool GrantsDiscovery { get; set; }

    public string HierarchyMode { get; set; } = string.Empty;

    public List<PermissionGateRuleDto> GateRules { get; set; } = [];

    public List<PermissionActionRuleDto> ActionRules { get; set; } = [];

    public List<PermissionCapabilityDependencyDto> CapabilityDependencies { get; set; } = [];

    public string CeilingType { get; set; } = string.Empty;

    public List<string> ValidCeilingValues { get; set; } = [];
}

public sealed class PermissionCatalogScopeDto
{
    public string ScopeType { get; set; } = string.Empty;

    public bool AllowsDocumentPath { get; set; }
}

public sealed class PermissionGateRuleDto
{
    public string Requirement { get; set; } = string.Empty;

    public string Applicability { get; set; } = string.Empty;

    /// <summary>
    /// Nullable, unlike the non-nullable RequiredMinimumValue on PermissionCapabilityDependencyDto.
    /// </summary>
    public string? MinimumValue { get; set; }

    public bool SamePrincipal { get; set; }
}

public sealed class PermissionActionRuleDto
{
    public string Requirement { get; set; } = string.Empty;

    public string AppliesFromValue { get; set; } = string.Empty;
}

public sealed class PermissionCapabilityDependencyDto
{
    public string RequiredCapabilityKey { get; set; } = string.Empty;

    public string RequiredMinimumValue { get; set; } = string.Empty;

    public string AppliesFromValue { get; set; } = string.Empty;

    /// <summary>
    /// SamePrincipal appears both here and on gate rules.
    /// </summary>
    public bool SamePrincipal { get; set; }
}

public sealed class PermissionCleanupActionDto
{
    public string Key { get; set; } = string.Empty;

    public string RequiredUnderlyingCapabilityKey { get; set; } = string.Empty;

    public bool ExactTargetOnly { get; set; }

    public bool EntitlementControllable { get; set; }

    public bool GrantsDiscovery { get; set; }

    /// <summary>
    /// Three independent flags for which kinds of authority may perform the action; more than one
    /// can be set.
    /// </summary>
    public bool AllowsRequesterAuthority { get; set; }

    public bool AllowsProtectedOwnerAuthority { get; set; }

    public bool AllowsPlatformAuthority { get; set; }
}

public sealed class PlatformAuthorizationActionDto
{
    public string Key { get; set; } = string.Empty;

    public string MinimumAdminRole { get; set; } = string.Empty;

    public bool IsOrganizationAssignable { get; set; }
}

public sealed class OperationalLimitDescriptorDto
{
    public string Key { get; set; } = string.Empty;

    public string Unit { get; set; } = string.Empty;

    public string Scope { get; set; } = string.Empty;

    public string ResetBoundary { get; set; } = string.Empty;

    public string Accounting { get; set; } = string.Empty;

    /// <summary>
    /// The finite range is given as longs; SupportsUnlimited is a separate flag, so unlimited is
    /// not a special number inside this range.
    /// </summary>
    public long MinimumFiniteValue { get; set; }

    public long MaximumFiniteValue { get; set; }

    public bool SupportsUnlimited { get; set; }

    /// <summary>
    /// default! only silences the nullable warning; the value is null until assigned.
    /// </summary>
    public OperationalLimitValueDto OldSnapshotFallback { get; set; } = default!;
}

public sealed class OperationalLimitValueDto
{
    public string Kind { get; set; } = string.Empty;

    /// <summary>
    /// Nullable, so a value whose Kind is not finite can leave it null.
    /// </summary>
    public long? FiniteValue { get; set; }
}
