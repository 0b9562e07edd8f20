using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Metadata-only application rule used to evaluate an atomic subtree rename.
/// </summary>
public sealed record PermissionManagedPathRenameRule(
    Guid PermissionAssignmentId,
    PermissionPrincipalType PrincipalType,
    Guid PrincipalId,
    string CapabilityKey,
    PermissionAssignmentScopeType ScopeType,
    Guid ScopeId,
    string SourcePath,
    string TargetPath,
    bool IsExactSourcePath,
    PermissionAssignmentValue Value,
    long ConcurrencyVersion,
    IReadOnlyList<PermissionManagedDocumentLibrary> ApplicableLibraries);

/// <summary>
/// Public rule conflict reference. It never contains object bytes, presigned URLs,
/// private library roots, storage provider configuration, or raw download tokens.
/// </summary>
public sealed record PermissionManagedPathRenameRuleConflict(
    PermissionManagedPathRenameRuleConflictKind Kind,
    Guid PermissionAssignmentId,
    string CapabilityKey,
    PermissionAssignmentScopeType ScopeType,
    Guid ScopeId,
    string DocumentPath,
    int ApplicableLibraryCount,
    int CoveredLibraryCount);

/// <summary>
/// Complete metadata plan for an atomic rename.
/// </summary>
public sealed record PermissionManagedPathRenamePlan(
    PermissionManagedPathRenamePreflight Preflight,
    IReadOnlyList<PermissionManagedDocumentLibrary> RenamedLibraries,
    IReadOnlyList<PermissionManagedPathRenameRule> RewrittenRules,
    IReadOnlyList<PermissionManagedPathRenameRuleConflict> RuleConflicts)
{
    /// <summary>
    /// Allowed only when the preflight passes and no rule conflicts exist. A single conflict blocks
    /// the whole rename even if the preflight allowed it, which keeps the rename atomic. An empty
    /// conflict list does not by itself permit the rename, since a rejected preflight still makes
    /// this false. Rewritten rules never affect the result.
    /// </summary>
    public bool IsAllowed => Preflight.IsAllowed && RuleConflicts.Count == 0;
}
