/*
 * Retry intents for checkpoints; CleanStart (0) is the default value.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointRetryIntent
{
    CleanStart = 0,
    AutoLocalIfAvailable = 1,
    RequiredOwnerWorker = 2,
}
