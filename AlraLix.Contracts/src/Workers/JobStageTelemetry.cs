/*
 * Defines the stage event names and contract version, a check that accepts any of the five names
 * in any letter case, and a plan item naming one stage.
 */
namespace AlraLix.Contracts.Workers;

public static class JobStageEventTypes
{
    public const string ContractVersion = "pix-stage-v1";

    public const string StagePlan = "stage_plan";
    public const string StageStarted = "stage_started";
    public const string StageProgress = "stage_progress";
    public const string StageCompleted = "stage_completed";
    public const string StageFailed = "stage_failed";

    /// <summary>
    /// Compares ordinally while ignoring case, so STAGE_STARTED is accepted; null matches none of
    /// the names and returns false rather than throwing.
    /// </summary>
    public static bool IsSupported(string value) =>
        string.Equals(value, StagePlan, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(value, StageStarted, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(value, StageProgress, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(value, StageCompleted, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(value, StageFailed, StringComparison.OrdinalIgnoreCase);
}

/// <summary>
/// One planned stage: a key, an optional display name and an optional index.
/// </summary>
public class JobStagePlanItemDto
{
    public string StageKey { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    public int? Index { get; set; }
}
