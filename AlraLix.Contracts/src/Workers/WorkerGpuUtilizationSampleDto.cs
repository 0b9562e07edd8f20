namespace AlraLix.Contracts.Workers;

/// <summary>
/// One utilization reading for a GPU, by index, UUID and model; the percent is null when absent.
/// </summary>
public class WorkerGpuUtilizationSampleDto
{
    public int Index { get; set; }
    public string Uuid { get; set; } = string.Empty;
    public string Model { get; set; } = string.Empty;
    public double? UtilizationPercent { get; set; }
}
