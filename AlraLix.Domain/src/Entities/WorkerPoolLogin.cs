/*
 * Stores one worker's login to a pool: the pool id and display name, the API base URL, a token
 * string with a short preview, and an enabled flag that starts true. Optional creator and updater
 * users come with their timestamps.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Entities;

public class WorkerPoolLogin
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public string LoginTokenHash { get; set; } = string.Empty;
    public string TokenPreview { get; set; } = string.Empty;
    public bool IsEnabled { get; set; } = true;
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public DateTime CreatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
