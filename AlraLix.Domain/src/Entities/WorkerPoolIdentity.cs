/*
 * Holds a pool id and display name under a string key that defaults to "current", so a row created
 * without a key lands under that one name.
 */
namespace AlraLix.Domain.Entities;

public class WorkerPoolIdentity
{
    public const string CurrentKey = "current";

    public string Key { get; set; } = CurrentKey;
    public Guid PoolId { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
