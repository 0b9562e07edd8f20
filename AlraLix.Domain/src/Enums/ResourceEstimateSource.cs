/*
 * Where a resource estimate came from; Unknown (0) is the default value.
 */
namespace AlraLix.Domain.Enums;

public enum ResourceEstimateSource
{
    Unknown = 0,
    PipelineFloor = 1,
    AdminOverride = 2,
    ExactHistory = 3,
    NearestHistory = 4,
    FailureLowerBound = 5,
    RetryEscalation = 6,
}
