namespace AlraLix.Contracts.Workers;

/// <summary>
/// Gives one GPU's reserved and used VRAM bytes for an active job, by an optional index and a UUID.
/// </summary>
public class WorkerActiveJobGpuResourceDto
{
    public int? Index { get; set; }
    public string Uuid { get; set; } = string.Empty;
    public long ReservedVramBytes { get; set; }
    public long UsedVramBytes { get; set; }
}
