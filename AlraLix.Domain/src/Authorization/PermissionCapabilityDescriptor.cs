namespace AlraLix.Domain.Authorization;

/// <summary>
/// One capability of the catalog: its valid values, scopes and contexts, and its gate, action,
/// dependency and ceiling rules. A null list of action rules or dependencies is empty.
/// </summary>
public sealed class PermissionCapabilityDescriptor
{
    private readonly PermissionAssignmentValue[] _validAssignmentValues;

    public PermissionCapabilityDescriptor(
        string Key,
        PermissionAssignmentValueFamily AssignmentValueFamily,
        IEnumerable<PermissionAssignmentValue> ValidAssignmentValues,
        IEnumerable<PermissionAssignmentScope> ValidAssignmentScopes,
        IEnumerable<PermissionEvaluationContextType> ValidEvaluationContexts,
        PermissionHierarchyMode HierarchyMode,
        IEnumerable<PermissionActionRule>? ActionRules,
        IEnumerable<PermissionGateRule> CapabilityGateRules,
        bool RequiresActiveServiceForAssigneeUse,
        bool IsAdministrative,
        bool EntitlementControllable,
        PermissionCeilingType CeilingType,
        bool IsExactTargetCleanup,
        bool GrantsDiscovery,
        IEnumerable<PermissionCapabilityDependencyRule>? CapabilityDependencies)
    {
        this.Key = Key;
        this.AssignmentValueFamily = AssignmentValueFamily;
        _validAssignmentValues = [.. ValidAssignmentValues];
        this.ValidAssignmentScopes = [.. ValidAssignmentScopes];
        this.ValidEvaluationContexts = [.. ValidEvaluationContexts];
        this.HierarchyMode = HierarchyMode;
        this.ActionRules = [.. ActionRules ?? []];
        GateRules = [.. CapabilityGateRules];
        this.RequiresActiveServiceForAssigneeUse = RequiresActiveServiceForAssigneeUse;
        this.IsAdministrative = IsAdministrative;
        this.EntitlementControllable = EntitlementControllable;
        this.CeilingType = CeilingType;
        this.IsExactTargetCleanup = IsExactTargetCleanup;
        this.GrantsDiscovery = GrantsDiscovery;
        this.CapabilityDependencies = [.. CapabilityDependencies ?? []];
    }

    public string Key { get; }
    public PermissionAssignmentValueFamily AssignmentValueFamily { get; }
    public IReadOnlyList<PermissionAssignmentValue> ValidAssignmentValues => _validAssignmentValues;
    public IReadOnlyList<PermissionAssignmentScope> ValidAssignmentScopes { get; }
    public IReadOnlyList<PermissionEvaluationContextType> ValidEvaluationContexts { get; }
    public PermissionHierarchyMode HierarchyMode { get; }
    public IReadOnlyList<PermissionActionRule> ActionRules { get; }
    public IReadOnlyList<PermissionGateRule> GateRules { get; }
    public IReadOnlyList<PermissionCapabilityDependencyRule> CapabilityDependencies { get; }
    public bool RequiresActiveServiceForAssigneeUse { get; }
    public bool IsAdministrative { get; }
    public bool EntitlementControllable { get; }
    public PermissionCeilingType CeilingType { get; }
    public bool IsExactTargetCleanup { get; }
    public bool GrantsDiscovery { get; }

    /// <summary>
    /// Administrative capabilities are kept for the reviewed administrators; all others may be
    /// delegated.
    /// </summary>
    public bool IsDelegable => !IsAdministrative;

    /// <summary>
    /// Ceilings in ascending order: a Binary ceiling is Unavailable or Allow, a Tiered one
    /// Unavailable, Read or Write (read-only capabilities included), and no ceiling type has none.
    /// </summary>
    public IReadOnlyList<PermissionCeilingValue> ValidCeilingValues => CeilingType switch
    {
        PermissionCeilingType.Binary => [PermissionCeilingValue.Unavailable, PermissionCeilingValue.Allow],
        PermissionCeilingType.Tiered => [PermissionCeilingValue.Unavailable, PermissionCeilingValue.Read, PermissionCeilingValue.Write],
        _ => []
    };

    /// <summary>
    /// The value's position among ValidAssignmentValues (None ranks 0), or -1 for a value the
    /// capability does not take.
    /// </summary>
    public int GetAdditiveRank(PermissionAssignmentValue value) => Array.IndexOf(_validAssignmentValues, value);
}
