/*
 * Two validation severities for entitlement policy checks: Error and Warning.
 */
namespace AlraLix.Domain.Authorization;

public enum EntitlementPolicyValidationSeverity
{
    Error,
    Warning,
}
