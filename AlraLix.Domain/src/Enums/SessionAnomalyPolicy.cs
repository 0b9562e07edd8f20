/*
 * Session anomaly policies, numbered from Lenient (0) to Strict (2).
 */
namespace AlraLix.Domain.Enums;

public enum SessionAnomalyPolicy
{
    Lenient = 0,
    Moderate = 1,
    Strict = 2,
}
