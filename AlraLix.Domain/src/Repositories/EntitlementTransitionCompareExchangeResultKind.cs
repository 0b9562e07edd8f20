/*
 * Results of an entitlement transition compare-exchange; Applied is zero, the default.
 */
namespace AlraLix.Domain.Repositories;

public enum EntitlementTransitionCompareExchangeResultKind
{
    Applied = 0,
    AlreadyTerminal = 1,
    SourceConflict = 2,
    TargetIneligible = 3,
    RuntimeIncompatible = 4,
}
