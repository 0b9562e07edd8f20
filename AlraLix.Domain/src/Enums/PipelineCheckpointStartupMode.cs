/*
 * Startup modes for a checkpointed pipeline; Clean (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointStartupMode
{
    Clean = 0,
    RestorePending = 1,
    ResumedLocal = 2,
    RestoreFailed = 3,
}
