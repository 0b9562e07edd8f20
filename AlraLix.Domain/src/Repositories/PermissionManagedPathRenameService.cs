/*
 * Two enums: one names how a path rename collides with existing folders or itself, the other names
 * how rule application sets conflict.
 */
using AlraLix.Domain.Entities;
using System.Text.Json;
namespace AlraLix.Domain.Repositories;
public enum PermissionManagedPathRenameCollisionKind
{ ExistingFolder, TargetWithinSource }
public enum PermissionManagedPathRenameRuleConflictKind
{ ExactRuleApplicationSetNotCovered, DescendantRuleApplicationSetPartiallyCovered }
