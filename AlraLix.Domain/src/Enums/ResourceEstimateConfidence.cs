/*
 * Estimate confidence levels, from None (0) through High (3).
 */
namespace AlraLix.Domain.Enums;

public enum ResourceEstimateConfidence
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3,
}
