/*
 * Detail levels for models, numbered from Low (0) through Ultra (3).
 */
namespace AlraLix.Domain.Enums;

public enum ModelDetailLevel
{
    Low = 0,
    Medium = 1,
    High = 2,
    Ultra = 3,
}
