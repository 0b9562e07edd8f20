/*
 * Checkpoint payload states; None (0) is the default, and Deleted is 5.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointPayloadDisposition
{
    None = 0,
    Staging = 1,
    ReadyLocal = 2,
    Missing = 3,
    Corrupt = 4,
    Deleted = 5,
}
