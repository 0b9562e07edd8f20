namespace AlraLix.Contracts.Workers;

/// <summary>
/// Details why scratch storage was unavailable: the expected and observed mount keys, the
/// configured path and the detection phase; SchemaVersion starts at 1.
/// </summary>
public sealed class ScratchStorageUnavailableFailureDetailsDto
{
    public int SchemaVersion { get; set; } = 1;
    public string ExpectedMountKey { get; set; } = string.Empty;
    /// <summary>
    /// Nullable, so a report can record that no mount key was observed.
    /// </summary>
    public string? ObservedMountKey { get; set; }
    public string ConfiguredPath { get; set; } = string.Empty;
    public string DetectionPhase { get; set; } = string.Empty;
}
