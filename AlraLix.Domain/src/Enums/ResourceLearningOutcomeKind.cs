/*
 * Learning outcome kinds: SufficientSuccess (0) or InsufficientFailure (1).
 */
namespace AlraLix.Domain.Enums;

public enum ResourceLearningOutcomeKind
{
    SufficientSuccess = 0,
    InsufficientFailure = 1,
}
