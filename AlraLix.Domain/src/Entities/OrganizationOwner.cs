/*
 * Makes a user an owner of an organization, recording when and by whom; CreatedByUserId may be
 * null. It also has a concurrency version.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationOwner
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid UserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public User User { get; set; } = null!;
}
