/*
 * Result of a compare-exchange on an entitlement transition, holding the outcome kind, the
 * transition, the current pin when present, and a policy version.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public sealed record EntitlementTransitionCompareExchangeResult(
    EntitlementTransitionCompareExchangeResultKind Result,
    OrganizationEntitlementTransition Transition,
    OrganizationEntitlementPin? CurrentPin,
    long PolicyVersion);
