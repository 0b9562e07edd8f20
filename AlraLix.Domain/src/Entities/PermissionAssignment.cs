/*
 * Sets a capability value for a principal in an organization, within a typed scope that can be
 * narrowed to a document path, and keeps who changed it and when. Its origins hold the sources
 * that contribute to it, and its managed folder bindings tie it to document folders; both lists
 * start empty.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class PermissionAssignment
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public PermissionPrincipalType PrincipalType { get; set; }
    public Guid PrincipalId { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentScopeType ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public string? DocumentPath { get; set; }
    public PermissionAssignmentValue Value { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    /// <summary>
    /// Typed as a PermissionGroup and initialized to null!, so it reads as null until it is
    /// assigned.
    /// </summary>
    public PermissionGroup GroupPrincipal { get; set; } = null!;

    public ICollection<PermissionAssignmentOrigin> Origins { get; set; } =
        new List<PermissionAssignmentOrigin>();
    public ICollection<PermissionManagedFolderBinding> ManagedFolderBindings { get; set; } =
        new List<PermissionManagedFolderBinding>();
}
