/*
 * Defines three worker lifecycle stage keys with their fixed positions and display names, and
 * tests or maps a key with case-sensitive comparison.
 */
namespace AlraLix.Contracts.Workers;

public static class WorkerLifecycleStageKeys
{
    public const string DownloadInput = "pix.worker.download";
    public const string RunningPipeline = "pix.worker.running";
    public const string UploadOutput = "pix.worker.upload";
    /// <summary>
    /// Equals the number of keys defined here, whose indexes run 0 to 2.
    /// </summary>
    public const int StageCount = 3;
    public const int DownloadInputIndex = 0;
    public const int RunningPipelineIndex = 1;
    public const int UploadOutputIndex = 2;
    public const string DownloadInputDisplayName = "Downloading Input Data";
    public const string RunningPipelineDisplayName = "Running Pipeline";
    public const string UploadOutputDisplayName = "Uploading Output Data";

    /// <summary>
    /// Ordinal comparison makes matching case-sensitive, and a null key returns false; the result
    /// is true exactly when GetIndex returns a non-null index.
    /// </summary>
    public static bool IsWorkerLifecycleStage(string stageKey) =>
        string.Equals(stageKey, DownloadInput, StringComparison.Ordinal) ||
        string.Equals(stageKey, RunningPipeline, StringComparison.Ordinal) ||
        string.Equals(stageKey, UploadOutput, StringComparison.Ordinal);

    public static bool IsRunningPipelineStage(string stageKey) =>
        string.Equals(stageKey, RunningPipeline, StringComparison.Ordinal);

    /// <summary>
    /// A switch on constant strings also matches ordinally: pix.worker.running gives 1, while other
    /// text, different casing or null falls to the default and gives null.
    /// </summary>
    public static int? GetIndex(string stageKey) => stageKey switch
    {
        DownloadInput => DownloadInputIndex,
        RunningPipeline => RunningPipelineIndex,
        UploadOutput => UploadOutputIndex,
        _ => null
    };
}
