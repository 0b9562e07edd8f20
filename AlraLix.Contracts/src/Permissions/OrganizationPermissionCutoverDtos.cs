/*
 * Holds the data for changing an organization's permission mode. It covers a readiness report with
 * its issues, a gate review request, and a mode change request with its result.
 */
namespace AlraLix.Contracts.Permissions;

public sealed class OrganizationPermissionCutoverReadinessDto
{
    public Guid OrganizationId { get; set; }

    public string CurrentMode { get; set; } = string.Empty;

    public long AuthorizationStateConcurrencyVersion { get; set; }

    public bool IsReadyForEnforced { get; set; }

    public bool HasDegradedProductCompatibility { get; set; }

    /// <summary>
    /// Starts as an empty array, so a report with no issues carries an empty list.
    /// </summary>
    public IReadOnlyList<PermissionCutoverGateIssueDto> Issues { get; set; } =
        Array.Empty<PermissionCutoverGateIssueDto>();
}

public sealed class PermissionCutoverGateReviewRequestDto
{
    public string GateCode { get; set; } = string.Empty;

    public string Reason { get; set; } = string.Empty;

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationPermissionModeChangeRequestDto
{
    public string TargetMode { get; set; } = string.Empty;

    /// <summary>
    /// Pairs with the AuthorizationStateConcurrencyVersion that the readiness report returns.
    /// </summary>
    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }

    public string Reason { get; set; } = string.Empty;

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationPermissionModeChangeResultDto
{
    public Guid OrganizationId { get; set; }

    /// <summary>
    /// Modes are plain strings on both sides of the change, not an enum.
    /// </summary>
    public string PreviousMode { get; set; } = string.Empty;

    public string CurrentMode { get; set; } = string.Empty;

    public long PermissionVersion { get; set; }

    public long PolicyVersion { get; set; }

    public long AuthorizationStateConcurrencyVersion { get; set; }

    public Guid CorrelationId { get; set; }

    /// <summary>
    /// Reported together with the CorrelationId, which the request also carries.
    /// </summary>
    public bool IsReplay { get; set; }
}
