/*
 * Links one user to one organization with a role and join time, using an id and navigation pair
 * for each side.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class OrgMembership
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Organization? Organization { get; set; }
    public Guid UserId { get; set; }
    public User? User { get; set; }
    public Role Role { get; set; }
    public DateTime JoinedAt { get; set; }
}
