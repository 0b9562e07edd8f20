/*
 * Names three entitlement compatibility impacts: compatible fallback, degraded product, hard
 * readiness block.
 */
namespace AlraLix.Domain.Authorization;

public enum EntitlementCompatibilityImpact
{
    CompatibleFallback,
    DegradedProduct,
    HardReadinessBlock,
}
