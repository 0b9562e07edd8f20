namespace AlraLix.Contracts.Workers;

/// <summary>
/// Record of a worker's login to a pool: ids, pool name, API address, a token preview, an enabled
/// flag, and who created or last updated it and when.
/// </summary>
public sealed class WorkerPoolLoginDto
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public string ApiBaseUrl { get; set; } = string.Empty;
    public string TokenPreview { get; set; } = string.Empty;
    /// <summary>
    /// Starts enabled when not set.
    /// </summary>
    public bool IsEnabled { get; set; } = true;
    public Guid? CreatedByUserId { get; set; }
    public DateTime CreatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
