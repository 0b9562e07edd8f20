/*
 * Size, count, length and timeout limits for the pipeline checkpoint contract, together with its
 * version string.
 */
namespace AlraLix.Contracts.Workers;

public static class PipelineCheckpointContractLimits
{
    public const string ContractVersion = "pix-checkpoint-v1";
    public const int MaxNameLength = 200;
    public const int MaxMetadataJsonBytes = 8192;
    public const int MaxExcludedPaths = 256;
    public const int MaxExcludedPathsJsonBytes = 32768;
    /// <summary>
    /// 65536 bytes is 64 KiB, twice the 32768-byte cap on the excluded-paths JSON.
    /// </summary>
    public const int MaxRequestFileBytes = 65536;
    public const int MaxStageKeyLength = 200;
    public const int MaxFailureReasonLength = 2000;
    public const int MaxFailureCodeLength = 100;
    public const int MaxRelativePayloadPathLength = 1000;
    public const int MaxReportedSnapshots = 4096;
    public const int MaxRequestsPerAttempt = 16;
    public const int MaxArchiveEntries = 1000000;
    public const int MaxPathLength = 4096;
    /// <summary>
    /// 2199023255552 bytes is 2 TiB, and the expanded default of 4398046511104 bytes is 4 TiB,
    /// twice the compressed limit.
    /// </summary>
    public const long DefaultMaxCompressedBytes = 2199023255552;
    public const long DefaultMaxExpandedBytes = 4398046511104;
    /// <summary>
    /// 14400 seconds is four hours, the same for creation and restore.
    /// </summary>
    public const int DefaultCreationTimeoutSeconds = 14400;
    public const int DefaultRestoreTimeoutSeconds = 14400;
    public const int DefaultTerminalRetentionDays = 7;
}
