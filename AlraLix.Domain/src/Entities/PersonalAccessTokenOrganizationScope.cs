/*
 * Associates a personal access token with an organization it is scoped to, along with the creation
 * time.
 */
namespace AlraLix.Domain.Entities;

public class PersonalAccessTokenOrganizationScope
{
    public Guid Id { get; set; }
    public Guid PersonalAccessTokenId { get; set; }
    public Guid OrganizationId { get; set; }
    public DateTime CreatedAtUtc { get; set; }

    public PersonalAccessToken PersonalAccessToken { get; set; } = null!;
    public Organization Organization { get; set; } = null!;
}
