/*
 * Whether an operational limit has a finite value or is unlimited.
 */
namespace AlraLix.Domain.Authorization;

public enum OperationalLimitValueKind
{
    Finite,
    Unlimited,
}
