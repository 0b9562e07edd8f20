/*
 * Holds one validation finding: code, severity, message and an optional descriptor key.
 */
namespace AlraLix.Domain.Authorization;

public sealed record EntitlementPolicyValidationIssue(
    string Code,
    EntitlementPolicyValidationSeverity Severity,
    string? DescriptorKey,
    string Message);
