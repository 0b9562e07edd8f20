/*
 * Records access to one resource shared with a target user in an organization: the resource type
 * and id, the source of the access, its status, whether it created a membership, and creation
 * details. It also holds the revocation time, user and reason, and lists the permission assignment
 * origins that refer to it.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class SharedResourceAccess
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid TargetUserId { get; set; }
    public SharedResourceAccessType ResourceType { get; set; }
    public Guid ResourceId { get; set; }
    public SharedResourceAccessSource Source { get; set; }
    public Guid? SourceId { get; set; }
    public SharedResourceAccessStatus Status { get; set; }
    public bool CreatedMembership { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime? RevokedAtUtc { get; set; }
    public Guid? RevokedByUserId { get; set; }
    public string? RevocationReason { get; set; }

    public Organization Organization { get; set; } = null!;
    public User TargetUser { get; set; } = null!;
    public ICollection<PermissionAssignmentOrigin> AssignmentOrigins { get; set; } =
        new List<PermissionAssignmentOrigin>();
}
