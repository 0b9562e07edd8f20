/*
 * Resource learning modes; Disabled is zero, so it is the default.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineResourceLearningMode
{
    Disabled = 0,
    ObserveOnly = 1,
    RetryOnly = 2,
    AdaptiveEstimation = 3,
}
