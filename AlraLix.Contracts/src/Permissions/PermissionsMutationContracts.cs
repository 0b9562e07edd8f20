/*
 * Request, preview and response shapes for changing authorization state: deleting a permission
 * group, changing its members, validating and mutating permission assignments, and changing
 * protected owners and the owner intent on invitations. The five request classes with an
 * IdempotencyKey also each carry ExpectedAuthorizationStateConcurrencyVersion, and some add a
 * second expected version for the group, assignment or invitation. Previews pair IsAllowed with a
 * list of validation issues. The assignment and owner responses embed a
 * PermissionMutationVersionsDto initialized to a new instance.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

public sealed class DeletePermissionGroupRequest
{
    public string IdempotencyKey { get; set; } = string.Empty;

    /// <summary>
    /// Carries two expected versions, one for the group and one for the authorization state, both
    /// as longs.
    /// </summary>
    public long ExpectedGroupConcurrencyVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class PermissionGroupDeletionPreviewDto
{
    public bool IsAllowed { get; set; }

    public int MemberCount { get; set; }

    public int AssignmentCount { get; set; }

    public int InvitationCount { get; set; }

    public List<PermissionValidationIssueDto> Issues { get; set; } = [];
}

public sealed class PermissionGroupMemberMutationRequest
{
    public string IdempotencyKey { get; set; } = string.Empty;

    /// <summary>
    /// Named as the group's permission version, whereas DeletePermissionGroupRequest names the
    /// group's concurrency version; the two are distinct properties.
    /// </summary>
    public long ExpectedGroupPermissionVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class PermissionAssignmentMutationRequest
{
    public PermissionPrincipalTypeDto PrincipalType { get; set; }

    public Guid PrincipalId { get; set; }

    public PermissionAssignmentScopeTypeDto ScopeType { get; set; }

    public Guid ScopeId { get; set; }

    /// <summary>
    /// ParentClusterId and DocumentPath are nullable and stay null unless set.
    /// </summary>
    public Guid? ParentClusterId { get; set; }

    public string? DocumentPath { get; set; }

    public string CapabilityKey { get; set; } = string.Empty;

    /// <summary>
    /// Nullable here, whereas PermissionAssignmentDto.Value is a non-nullable value type, so a
    /// request can carry no value while an assignment DTO always holds one (its type default if
    /// unset).
    /// </summary>
    public PermissionAssignmentValueDto? Value { get; set; }

    /// <summary>
    /// Nullable, unlike the authorization-state version that follows, so a request can omit it.
    /// </summary>
    public long? ExpectedAssignmentConcurrencyVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class ValidatePermissionAssignmentRequest
{
    public PermissionAssignmentMutationKindDto Kind { get; set; }

    /// <summary>
    /// Wraps the full mutation request with a kind tag; initialized to a new instance so Assignment
    /// is not null on a fresh object.
    /// </summary>
    public PermissionAssignmentMutationRequest Assignment { get; set; } = new();
}

public sealed class PermissionAssignmentOriginDto
{
    public Guid Id { get; set; }

    public string OriginType { get; set; } = string.Empty;

    public Guid? OriginId { get; set; }

    public string SourceKey { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable value type, so every origin carries some contribution value.
    /// </summary>
    public PermissionAssignmentValueDto ContributionValue { get; set; }

    public bool IsActive { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class PermissionAssignmentDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public PermissionPrincipalTypeDto PrincipalType { get; set; }

    public Guid PrincipalId { get; set; }

    public PermissionAssignmentScopeTypeDto ScopeType { get; set; }

    public Guid ScopeId { get; set; }

    public string? DocumentPath { get; set; }

    public string CapabilityKey { get; set; } = string.Empty;

    public PermissionAssignmentValueDto Value { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long ConcurrencyVersion { get; set; }

    /// <summary>
    /// Initialized empty, so an assignment with no origins serializes an empty list rather than
    /// null.
    /// </summary>
    public List<PermissionAssignmentOriginDto> Origins { get; set; } = [];

    /// <summary>
    /// These four describe the assignment against the current entitlement; the two strings and the
    /// capped value are nullable and can be absent, while the dormant flag always has a value.
    /// </summary>
    public string? EntitlementPolicyAvailability { get; set; }

    public string? CurrentEntitlementCeiling { get; set; }

    public PermissionAssignmentValueDto? CurrentCappedValue { get; set; }

    public bool IsDormantUnderCurrentEntitlement { get; set; }
}

public sealed class PermissionAssignmentMutationResponse
{
    /// <summary>
    /// Nullable, so a response can carry no assignment; AssignmentCreated and AssignmentRemoved are
    /// reported as separate flags.
    /// </summary>
    public PermissionAssignmentDto? Assignment { get; set; }

    /// <summary>
    /// default! only silences the nullable warning; the property is null until a producer assigns
    /// it.
    /// </summary>
    public PermissionAssignmentOriginDto ManualOrigin { get; set; } = default!;

    public bool AssignmentCreated { get; set; }

    public bool AssignmentRemoved { get; set; }

    public PermissionMutationVersionsDto Versions { get; set; } = new();
}

public sealed class PermissionAssignmentImpactDto
{
    // A grant or policy-source mutation can be valid and audited while the
    // member's canonical value remains unchanged because another active origin
    // dominates it. The invalidation impact therefore distinguishes "state was
    // changed" from "effective access changed".
    public bool CanonicalValueChanges { get; set; }

    public int AffectedPrincipalCount { get; set; }

    public int AffectedUserCount { get; set; }
}

public sealed class PermissionAssignmentValidationResponse
{
    public bool IsAllowed { get; set; }

    /// <summary>
    /// Plain strings rather than enums, so this type does not limit which change kinds or
    /// capability names appear.
    /// </summary>
    public string ChangeKind { get; set; } = string.Empty;

    public string RequiredManagementCapability { get; set; } = string.Empty;

    /// <summary>
    /// Three nullable values let a caller set current manual, current canonical and prospective
    /// canonical values side by side; null means that value is absent.
    /// </summary>
    public PermissionAssignmentValueDto? CurrentManualValue { get; set; }

    public PermissionAssignmentValueDto? CurrentCanonicalValue { get; set; }

    public PermissionAssignmentValueDto? ProspectiveCanonicalValue { get; set; }

    public bool IsDormantUnderCurrentEntitlement { get; set; }

    /// <summary>
    /// Initialized to a new impact object, so its flag reads false and its counts zero until set.
    /// </summary>
    public PermissionAssignmentImpactDto Impact { get; set; } = new();

    public List<PermissionValidationIssueDto> Issues { get; set; } = [];
}

public sealed class ProtectedOwnerMutationRequest
{
    public ProtectedOwnerMutationKindDto Kind { get; set; }

    public Guid TargetUserId { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class ProtectedOwnerMutationPreviewDto
{
    public bool IsAllowed { get; set; }

    /// <summary>
    /// Reports the current owner count and whether the target already owns, alongside the recent
    /// interactive authentication flag.
    /// </summary>
    public int CurrentOwnerCount { get; set; }

    public bool TargetIsCurrentOwner { get; set; }

    public bool RecentInteractiveAuthentication { get; set; }

    public List<PermissionValidationIssueDto> Issues { get; set; } = [];
}

public sealed class ProtectedOwnerMutationResponse
{
    public ProtectedOwnerMutationKindDto Kind { get; set; }

    public Guid OrganizationId { get; set; }

    public Guid TargetUserId { get; set; }

    /// <summary>
    /// default! again: null until assigned despite the non-nullable type.
    /// </summary>
    public OrganizationOwnerDto Owner { get; set; } = default!;

    public PermissionMutationVersionsDto Versions { get; set; } = new();

    public bool IsReplay { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class ProtectedOwnerInvitationIntentRequest
{
    /// <summary>
    /// The desired intent as a boolean; the intent preview carries the same kind of value as
    /// RequestedIntent next to CurrentIntent.
    /// </summary>
    public bool IsOwner { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;

    public long ExpectedInvitationConcurrencyVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class ProtectedOwnerInvitationIntentPreviewDto
{
    public bool IsAllowed { get; set; }

    public bool CurrentIntent { get; set; }

    public bool RequestedIntent { get; set; }

    public bool RecentInteractiveAuthentication { get; set; }

    public List<PermissionValidationIssueDto> Issues { get; set; } = [];
}

public sealed class ProtectedOwnerInvitationIntentResponse
{
    public Guid OrganizationId { get; set; }

    public Guid InvitationId { get; set; }

    public bool IsOwner { get; set; }

    /// <summary>
    /// An int revision number, whereas the concurrency versions in these contracts are longs.
    /// </summary>
    public int GroupRevisionNumber { get; set; }

    public long InvitationConcurrencyVersion { get; set; }
}
