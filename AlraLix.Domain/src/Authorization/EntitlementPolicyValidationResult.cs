/*
 * Derives validity, errors and warnings from the severities of a list of validation issues.
 */
namespace AlraLix.Domain.Authorization;

public sealed record EntitlementPolicyValidationResult(
    IReadOnlyList<EntitlementPolicyValidationIssue> Issues)
{
    /// <summary>
    /// True for an empty list; a single Error issue makes it false.
    /// </summary>
    public bool IsValid =>
        Issues.All(static item => item.Severity != EntitlementPolicyValidationSeverity.Error);

    /// <summary>
    /// Filters afresh into a new array on every access.
    /// </summary>
    public IReadOnlyList<EntitlementPolicyValidationIssue> Errors =>
        Issues.Where(static item => item.Severity == EntitlementPolicyValidationSeverity.Error).ToArray();

    public IReadOnlyList<EntitlementPolicyValidationIssue> Warnings =>
        Issues.Where(static item => item.Severity == EntitlementPolicyValidationSeverity.Warning).ToArray();
}
