/*
 * Defines the request and response shapes for entitlement administration. Drafts of an entitlement
 * definition are created, filled with a permission-ceiling and operational-limit matrix, and
 * published. An organization's pin, pending transition and creation default are read together, and
 * transitions are previewed, created, cancelled or executed. The types hold no logic, so their
 * only rules are their defaults: strings start empty, lists and nested DTOs start as new empty
 * instances, and nullable members stay null until set. Every request type carries at least one
 * expected concurrency or policy version, and most also carry an optional CorrelationId.
 */
namespace AlraLix.Contracts.Permissions;

public sealed class CreateEntitlementDraftRequest
{
    /// <summary>
    /// Nullable, so a request can omit a base version entirely and the property stays null.
    /// </summary>
    public Guid? BasedOnVersionId { get; set; }

    /// <summary>
    /// A plain long, so a request that omits it deserializes as 0, which cannot be told apart from
    /// a caller that really expects version 0.
    /// </summary>
    public long ExpectedDefinitionConcurrencyVersion { get; set; }

    /// <summary>
    /// Optional here, whereas the response types in this file that carry a CorrelationId use a
    /// non-nullable Guid.
    /// </summary>
    public Guid? CorrelationId { get; set; }
}

public sealed class EntitlementPermissionCeilingInput
{
    public string CapabilityKey { get; set; } = string.Empty;

    /// <summary>
    /// Held as free text rather than a typed value, so nothing in this type limits what a ceiling
    /// value may be.
    /// </summary>
    public string Value { get; set; } = string.Empty;
}

public sealed class EntitlementOperationalLimitInput
{
    public string DescriptorKey { get; set; } = string.Empty;

    public string Kind { get; set; } = string.Empty;

    /// <summary>
    /// Nullable and not tied to Kind in any way, so a limit kind that needs no number can leave it
    /// null.
    /// </summary>
    public long? FiniteValue { get; set; }
}

/// <summary>
/// Non-sealed base holding the whole matrix. Both lists start empty rather than null, so an omitted
/// list arrives as an empty collection.
/// </summary>
public class EntitlementMatrixRequest
{
    public List<EntitlementPermissionCeilingInput> PermissionCeilings { get; set; } =
        new();

    public List<EntitlementOperationalLimitInput> OperationalLimits { get; set; } = new();
}

/// <summary>
/// Inherits both matrix lists and adds the concurrency and correlation fields, so one update
/// request carries the full ceiling and limit sets.
/// </summary>
public sealed class UpdateEntitlementDraftRequest : EntitlementMatrixRequest
{
    public long ExpectedConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }
}

public sealed class PublishEntitlementDraftRequest
{
    /// <summary>
    /// Publishing carries two separate expectations, one for the draft row and one for the
    /// definition, and each defaults to 0 if omitted.
    /// </summary>
    public long ExpectedDraftConcurrencyVersion { get; set; }

    public long ExpectedDefinitionConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }
}

public sealed class DefaultOrganizationEntitlementDto
{
    public Guid EntitlementVersionId { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public Guid UpdatedByUserId { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class ReplaceDefaultOrganizationEntitlementRequest
{
    public Guid EntitlementVersionId { get; set; }

    /// <summary>
    /// The only nullable expected version in this file, so null can be distinguished from an
    /// explicit 0.
    /// </summary>
    public long? ExpectedConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }
}

public sealed class OrganizationEntitlementPinDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public Guid EntitlementVersionId { get; set; }

    public string Source { get; set; } = string.Empty;

    public bool IsCurrent { get; set; }

    /// <summary>
    /// The validity window bounds are both nullable, so either end may be open.
    /// </summary>
    public DateTime? ValidFromUtc { get; set; }

    public DateTime? ValidUntilUtc { get; set; }

    public DateTime? SuspendedAtUtc { get; set; }

    public string? SuspensionReason { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class OrganizationEntitlementTransitionDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public string Kind { get; set; } = string.Empty;

    public string Status { get; set; } = string.Empty;

    /// <summary>
    /// These three values record the source pin id, pin version and policy version the transition
    /// was created against. They match the three Expected* fields on the preview and create
    /// requests.
    /// </summary>
    public Guid ExpectedSourcePinId { get; set; }

    public long ExpectedSourcePinVersion { get; set; }

    public long ExpectedSourcePolicyVersion { get; set; }

    public Guid TargetEntitlementVersionId { get; set; }

    public DateTime EffectiveAtUtc { get; set; }

    public DateTime? TargetValidFromUtc { get; set; }

    public DateTime? TargetValidUntilUtc { get; set; }

    /// <summary>
    /// Nullable, so "no change requested" (null) is distinct from an explicit false.
    /// </summary>
    public bool? TargetSuspended { get; set; }

    /// <summary>
    /// Same type as the CorrelationId on EntitlementTransitionPreviewDto and the
    /// PreviewCorrelationId on the create request.
    /// </summary>
    public Guid PreviewCorrelationId { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public DateTime? CompletedAtUtc { get; set; }

    public string? TerminalReason { get; set; }

    public long ConcurrencyVersion { get; set; }
}

/// <summary>
/// Each of the three nested parts is nullable, so an organization can come back with no pin, no
/// pending transition or no creation default.
/// </summary>
public sealed class OrganizationEntitlementAdminStateDto
{
    public Guid OrganizationId { get; set; }

    public long CurrentPolicyVersion { get; set; }

    public OrganizationEntitlementPinDto? CurrentPin { get; set; }

    public OrganizationEntitlementTransitionDto? PendingTransition { get; set; }

    public DefaultOrganizationEntitlementDto? CreationDefault { get; set; }
}

public sealed class CreateInitialOrganizationEntitlementPinRequest
{
    public Guid EntitlementVersionId { get; set; }

    public long ExpectedPolicyVersion { get; set; }

    public Guid? CorrelationId { get; set; }
}

public sealed class CreateInitialOrganizationEntitlementPinResponse
{
    /// <summary>
    /// Starts as a new pin DTO, so a constructed response never holds a null CurrentPin.
    /// </summary>
    public OrganizationEntitlementPinDto CurrentPin { get; set; } = new();

    public long PolicyVersion { get; set; }

    public Guid AuditEventId { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class PreviewOrganizationEntitlementTransitionRequest
{
    /// <summary>
    /// Defaults to "VersionChange", whereas CreateOrganizationEntitlementTransitionRequest.Kind
    /// defaults to an empty string. A preview that omits Kind therefore gets a value, while a
    /// create request that omits it does not.
    /// </summary>
    public string Kind { get; set; } = "VersionChange";

    public Guid? TargetEntitlementVersionId { get; set; }

    public Guid ExpectedSourcePinId { get; set; }

    public long ExpectedSourcePinVersion { get; set; }

    public long ExpectedSourcePolicyVersion { get; set; }

    public DateTime EffectiveAtUtc { get; set; }

    public DateTime? TargetValidFromUtc { get; set; }

    public DateTime? TargetValidUntilUtc { get; set; }

    public bool? TargetSuspended { get; set; }

    public Guid? CorrelationId { get; set; }
}

public sealed class EntitlementTransitionPreviewDto
{
    public Guid CorrelationId { get; set; }

    public Guid OrganizationId { get; set; }

    public long CurrentPolicyVersion { get; set; }

    /// <summary>
    /// False until set. The five change and impact lists start empty, so a preview with nothing to
    /// report still serializes empty arrays.
    /// </summary>
    public bool IsAllowed { get; set; }

    public EntitlementPinStateTransitionPreviewDto? StateChange { get; set; }

    public List<EntitlementPermissionTransitionChangeDto> PermissionChanges { get; set; } = new();

    public List<EntitlementOperationalTransitionChangeDto> OperationalLimitChanges { get; set; } = new();

    public List<EntitlementOperationalUsageImpactDto> OperationalUsageImpacts { get; set; } = new();

    public List<EntitlementAssignmentImpactDto> AssignmentImpacts { get; set; } = new();

    public List<EntitlementPolicyValidationIssueDto> ValidationIssues { get; set; } = new();
}

public sealed class EntitlementOperationalUsageImpactDto
{
    public string DescriptorKey { get; set; } = string.Empty;

    public OperationalLimitValueDto TargetLimit { get; set; } = new();

    public long Used { get; set; }

    public long Reserved { get; set; }

    /// <summary>
    /// The only nullable count here; Used, Reserved and Overage are always present as longs.
    /// </summary>
    public long? Remaining { get; set; }

    public long Overage { get; set; }

    public DateTime? ResetAtUtc { get; set; }
}

public sealed class EntitlementPinStateTransitionPreviewDto
{
    public string Kind { get; set; } = string.Empty;

    public DateTime EffectiveAtUtc { get; set; }

    public Guid CurrentEntitlementVersionId { get; set; }

    public Guid TargetEntitlementVersionId { get; set; }

    public DateTime? CurrentValidFromUtc { get; set; }

    public DateTime? TargetValidFromUtc { get; set; }

    public DateTime? CurrentValidUntilUtc { get; set; }

    public DateTime? TargetValidUntilUtc { get; set; }

    public bool CurrentSuspended { get; set; }

    public bool TargetSuspended { get; set; }

    /// <summary>
    /// Availability is reported as a string for both the current and target sides, alongside the
    /// raw window and suspension values.
    /// </summary>
    public string CurrentAvailability { get; set; } = string.Empty;

    public string TargetAvailability { get; set; } = string.Empty;
}

public sealed class EntitlementPermissionTransitionChangeDto
{
    public string CapabilityKey { get; set; } = string.Empty;

    /// <summary>
    /// CurrentValue may be null while TargetValue always holds a string, so a capability absent
    /// from the current version can still show a target value.
    /// </summary>
    public string? CurrentValue { get; set; }

    public string TargetValue { get; set; } = string.Empty;
}

public sealed class EntitlementOperationalTransitionChangeDto
{
    public string DescriptorKey { get; set; } = string.Empty;

    public OperationalLimitValueDto? CurrentValue { get; set; }

    public OperationalLimitValueDto TargetValue { get; set; } = new();
}

public sealed class EntitlementAssignmentImpactDto
{
    public Guid AssignmentId { get; set; }

    public PermissionPrincipalTypeDto PrincipalType { get; set; }

    public Guid PrincipalId { get; set; }

    public PermissionAssignmentScopeTypeDto ScopeType { get; set; }

    public Guid ScopeId { get; set; }

    public string? DocumentPath { get; set; }

    public string CapabilityKey { get; set; } = string.Empty;

    public PermissionAssignmentValueDto? RawValue { get; set; }

    public PermissionAssignmentValueDto? CurrentCappedValue { get; set; }

    /// <summary>
    /// All three assignment values are nullable, so a row can lack a raw, current capped or target
    /// capped value.
    /// </summary>
    public PermissionAssignmentValueDto? TargetCappedValue { get; set; }

    public string Kind { get; set; } = string.Empty;

    public int AffectedUserCount { get; set; }
}

public sealed class CreateOrganizationEntitlementTransitionRequest
{
    public string Kind { get; set; } = string.Empty;

    /// <summary>
    /// Starts empty, and nothing in this type requires a non-empty key.
    /// </summary>
    public string IdempotencyKey { get; set; } = string.Empty;

    public Guid? TargetEntitlementVersionId { get; set; }

    public Guid ExpectedSourcePinId { get; set; }

    public long ExpectedSourcePinVersion { get; set; }

    public long ExpectedSourcePolicyVersion { get; set; }

    public DateTime EffectiveAtUtc { get; set; }

    public DateTime? TargetValidFromUtc { get; set; }

    public DateTime? TargetValidUntilUtc { get; set; }

    public bool? TargetSuspended { get; set; }

    public Guid PreviewCorrelationId { get; set; }

    /// <summary>
    /// Defaults to false when omitted.
    /// </summary>
    public bool ReplacePendingTransition { get; set; }
}

public sealed class CancelOrganizationEntitlementTransitionRequest
{
    public long ExpectedTransitionConcurrencyVersion { get; set; }

    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    public string Reason { get; set; } = string.Empty;
}

public sealed class ExecuteOrganizationEntitlementTransitionRequest
{
    public long ExpectedTransitionConcurrencyVersion { get; set; }
}

public sealed class OrganizationEntitlementTransitionMutationResponse
{
    public OrganizationEntitlementTransitionDto Transition { get; set; } = new();

    public OrganizationEntitlementPinDto CurrentPin { get; set; } = new();

    public long PolicyVersion { get; set; }

    /// <summary>
    /// ExecutionResult and ReplacedTransitionId are nullable, while Transition and CurrentPin start
    /// as new DTOs and are never null by default.
    /// </summary>
    public string? ExecutionResult { get; set; }

    public Guid? ReplacedTransitionId { get; set; }

    public bool IsScheduled { get; set; }
}
