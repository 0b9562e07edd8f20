/*
 * Ties a personal access token to a capability key and to the highest permission value allowed for
 * that capability, along with the creation time.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class PersonalAccessTokenPermissionScope
{
    public Guid Id { get; set; }
    public Guid PersonalAccessTokenId { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentValue MaximumValue { get; set; }
    public DateTime CreatedAtUtc { get; set; }

    public PersonalAccessToken PersonalAccessToken { get; set; } = null!;
}
