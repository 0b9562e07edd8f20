namespace AlraLix.Domain.Authorization;

/// <summary>
/// An extra check an action needs once the assigned value reaches AppliesFromValue.
/// </summary>
public sealed record PermissionActionRule(
    PermissionActionRequirement Requirement,
    PermissionAssignmentValue AppliesFromValue);
