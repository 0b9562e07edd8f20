namespace AlraLix.Contracts.Workers;

/// <summary>
/// Identity of a worker pool: id, display name, whether primary-pool requests are allowed, and
/// creation and update times.
/// </summary>
public class WorkerPoolIdentityDto
{
    public Guid PoolId { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public bool AllowPrimaryPoolRequests { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}
