/*
 * Defines a named permission group in an organization. It keeps the name as entered and a
 * normalized copy, audit fields, a permission version and a concurrency version, plus its members
 * and assignments, which both start as empty lists.
 */
namespace AlraLix.Domain.Entities;

public class PermissionGroup
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string Name { get; set; } = string.Empty;
    public string NormalizedName { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public long PermissionVersion { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public ICollection<PermissionGroupMember> Members { get; set; } =
        new List<PermissionGroupMember>();
    public ICollection<PermissionAssignment> Assignments { get; set; } =
        new List<PermissionAssignment>();
}
