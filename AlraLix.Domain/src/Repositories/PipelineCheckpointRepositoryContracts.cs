/*
 * Immutable records that carry checkpoint repository inputs and outputs: an admission result that
 * may name an earlier payload to delete, completion and failure commands keyed by checkpoint,
 * request and expected version, and a failure result.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public sealed record PipelineCheckpointBeginResult(
    PipelineCheckpointAdmissionOutcome Outcome,
    PipelineCheckpoint Checkpoint,
    bool PreviousPayloadMustBeDeleted,
    Guid? PreviousCheckpointId,
    string? PreviousRelativePayloadPath,
    long ReservedBytes,
    string? Reason);

public sealed record PipelineCheckpointCompletion(
    Guid CheckpointId,
    Guid RequestId,
    long ExpectedVersion,
    string RelativePayloadPath,
    long UncompressedSizeBytes,
    long CompressedSizeBytes,
    string ChecksumSha256,
    PipelineCheckpointArchiveFormat ArchiveFormat,
    DateTime NowUtc);

public sealed record PipelineCheckpointFailure(
    Guid CheckpointId,
    Guid RequestId,
    long ExpectedVersion,
    string? FailureCode,
    string FailureReason,
    bool Cancelled,
    bool PreviousPayloadRetained,
    DateTime NowUtc);

/// <summary>
/// Returns the updated checkpoint together with whether the earlier payload was kept.
/// </summary>
public sealed record PipelineCheckpointFailureResult(
    PipelineCheckpoint Checkpoint,
    bool PreviousPayloadRetained);
