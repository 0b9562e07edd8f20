namespace AlraLix.Domain.Entities;

/// <summary>
/// A pipeline job; its pipeline, parameters and input decide whether a checkpoint can resume it.
/// </summary>
public class Job
{
    public string Pipeline { get; set; } = string.Empty;
    public string? ParametersJson { get; set; }
    public Guid? InputBundleId { get; set; }
    public Guid? InputArtifactId { get; set; }
    public long? EstimatedInputBytes { get; set; }
}
