/*
 * Adds one user to one permission group in an organization, recording when the user was added and
 * by whom, with a concurrency version.
 */
namespace AlraLix.Domain.Entities;

public class PermissionGroupMember
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid GroupId { get; set; }
    public Guid UserId { get; set; }
    public DateTime AddedAtUtc { get; set; }
    public Guid AddedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public PermissionGroup Group { get; set; } = null!;
    public User User { get; set; } = null!;
}
