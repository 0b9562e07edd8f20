/*
 * String constants for pipeline checkpoint workers: the contract version, the archive format name,
 * lifecycle states and restore outcomes. Apart from the version and format strings, the values are
 * PascalCase words that equal their member names.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public static class PipelineCheckpointContractVersions
{
    /// <summary>
    /// Aliases the limits class's version, so both names always give the same string.
    /// </summary>
    public const string V1 = PipelineCheckpointContractLimits.ContractVersion;
}

public static class PipelineCheckpointArchiveFormats
{
    public const string TarGzipV1 = "tar-gzip-v1";
}

public static class PipelineCheckpointLifecycleStates
{
    public const string Requested = "Requested";
    public const string Reserving = "Reserving";
    public const string AwaitingPreviousPayloadDeletion = "AwaitingPreviousPayloadDeletion";
    public const string Creating = "Creating";
    public const string Compressing = "Compressing";
    public const string Verifying = "Verifying";
    public const string Restoring = "Restoring";
    public const string ReadyLocal = "ReadyLocal";
    /// <summary>
    /// A lifecycle state reached without a checkpoint being produced, shown by its name alongside
    /// Failed and Cancelled.
    /// </summary>
    public const string SkippedInsufficientSnapshotCapacity = "SkippedInsufficientSnapshotCapacity";
    public const string Failed = "Failed";
    public const string Cancelled = "Cancelled";
    public const string Unavailable = "Unavailable";
}

public static class PipelineCheckpointRestoreResults
{
    /// <summary>
    /// Restoring also appears as a lifecycle state with the same text, so the string alone does not
    /// say which set it came from.
    /// </summary>
    public const string Restoring = "Restoring";
    public const string Restored = "Restored";
    public const string CheckpointIncompatible = "CheckpointIncompatible";
    public const string MissingPayload = "MissingPayload";
    public const string ChecksumMismatch = "ChecksumMismatch";
    public const string UnsafeArchive = "UnsafeArchive";
    public const string RestoreFailed = "RestoreFailed";
}
