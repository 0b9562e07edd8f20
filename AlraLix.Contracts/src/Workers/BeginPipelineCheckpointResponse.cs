/*
 * Answers a checkpoint begin request. It reports whether the checkpoint was granted, whether the
 * request repeated an earlier one, the bytes reserved, the transition version and state, and an
 * optional failure code and message.
 */
namespace AlraLix.Contracts.Workers;

public sealed class BeginPipelineCheckpointResponse
{
    public Guid CheckpointId { get; set; }

    public Guid RequestId { get; set; }

    public long ReservedBytes { get; set; }

    public long TransitionVersion { get; set; }

    public string State { get; set; } = string.Empty;

    public bool Granted { get; set; }

    public bool IsDuplicate { get; set; }

    /// <summary>
    /// Goes with the nullable PreviousCheckpointId and PreviousRelativePayloadPath below, which
    /// identify the earlier payload.
    /// </summary>
    public bool PreviousPayloadMustBeDeleted { get; set; }

    public Guid? PreviousCheckpointId { get; set; }

    public string? PreviousRelativePayloadPath { get; set; }

    public string? FailureCode { get; set; }

    public string? Message { get; set; }
}
