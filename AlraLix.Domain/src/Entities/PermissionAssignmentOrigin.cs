/*
 * Records one source that contributes a value to a permission assignment. It holds the origin type
 * and an optional origin id, an optional shared resource access, the contributed value and a
 * source key. It also keeps an active flag, audit fields, and the revocation time and user.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class PermissionAssignmentOrigin
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid PermissionAssignmentId { get; set; }
    public PermissionAssignmentOriginType OriginType { get; set; }
    public Guid? OriginId { get; set; }
    public Guid? SharedResourceAccessId { get; set; }
    public PermissionAssignmentValue ContributionValue { get; set; }
    public string SourceKey { get; set; } = string.Empty;
    /// <summary>
    /// IsActive defaults to true, so a newly built origin counts as active; the revocation fields
    /// are separate and start null.
    /// </summary>
    public bool IsActive { get; set; } = true;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public DateTime? RevokedAtUtc { get; set; }
    public Guid? RevokedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public PermissionAssignment PermissionAssignment { get; set; } = null!;
    public SharedResourceAccess? SharedResourceAccess { get; set; }
}
