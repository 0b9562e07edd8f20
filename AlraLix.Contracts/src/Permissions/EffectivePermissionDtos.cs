/*
 * Plain data contracts for effective-permission evaluation and for managing entitlement
 * definitions, versions and drafts, with no behavior of their own. A batch request carries items
 * with a CorrelationId, and each response item carries the same id and may hold an
 * EffectivePermissionDto. That DTO nests the context, per-capability decisions, freshness markers,
 * operational prerequisites and an access shell. The usage DTOs carry the same kind of limit,
 * count, version and outcome fields as the prerequisite DTOs, but with the counts non-nullable.
 * Nested objects and lists start as new empty instances, so a freshly constructed DTO has no null
 * children.
 */
namespace AlraLix.Contracts.Permissions;

/// <summary>
/// Holds only a list of items, so an empty request has zero items; nothing here limits the count or
/// rejects two items with the same CorrelationId.
/// </summary>
public sealed class EffectivePermissionBatchRequest
{
    public List<EffectivePermissionBatchItemRequest> Items { get; set; } = new();
}

/// <summary>
/// Everything but CorrelationId and OrganizationId is nullable, so an item can name just an
/// organization. The requested amounts differ in width: bytes are long, while job, cluster and
/// location counts are int.
/// </summary>
public sealed class EffectivePermissionBatchItemRequest
{
    public Guid CorrelationId { get; set; }
    public Guid OrganizationId { get; set; }
    /// <summary>
    /// Optional here, but EffectivePermissionContextDto.ContextType is not nullable, so the
    /// response context cannot hold null for it and falls back to the enum's zero value if never
    /// set.
    /// </summary>
    public EffectivePermissionContextTypeDto? ContextType { get; set; }
    public Guid? ResourceId { get; set; }
    public string? DocumentPath { get; set; }
    public OrganizationStoragePoolDto? StoragePool { get; set; }
    /// <summary>
    /// Each Requested* value can be omitted, but the matching fields on the prerequisite DTOs are
    /// not nullable, so a response reports a number for them, 0 when left unset.
    /// </summary>
    public long? RequestedAdditionalBytes { get; set; }
    public int? RequestedLogicalJobs { get; set; }
    public int? RequestedClusters { get; set; }
    public int? RequestedLocations { get; set; }
    public int? RequestedLifetimeLogicalJobs { get; set; }
}

public sealed class EffectivePermissionBatchResponse
{
    public List<EffectivePermissionBatchItemResponse> Items { get; set; } = new();
}

/// <summary>
/// Permissions is nullable, so an item can come back with only its CorrelationId and IsOpaque flag;
/// nothing in the type ties IsOpaque to whether Permissions is set.
/// </summary>
public sealed class EffectivePermissionBatchItemResponse
{
    /// <summary>
    /// Same type and name as the request item's CorrelationId, the only field the two item types
    /// have in common.
    /// </summary>
    public Guid CorrelationId { get; set; }
    public bool IsOpaque { get; set; }
    public EffectivePermissionDto? Permissions { get; set; }
}

/// <summary>
/// Context, Freshness, OperationalPrerequisites and AccessShell start as new instances and
/// Decisions starts as an empty list, while Credential and ValidUntilUtc stay null until set.
/// </summary>
public sealed class EffectivePermissionDto
{
    public EffectivePermissionContextDto Context { get; set; } = new();
    public EffectivePermissionCredentialDto? Credential { get; set; }
    /// <summary>
    /// Stored on its own and not computed here from Credential.ValidUntilUtc or the freshness
    /// timestamps, so nothing in the type keeps them consistent.
    /// </summary>
    public DateTime? ValidUntilUtc { get; set; }
    public List<EffectivePermissionDecisionDto> Decisions { get; set; } = new();
    public EffectivePermissionFreshnessDto Freshness { get; set; } = new();
    public EffectivePermissionOperationalPrerequisitesDto OperationalPrerequisites { get; set; } = new();
    public EffectivePermissionAccessShellDto AccessShell { get; set; } = new();
}

/// <summary>
/// ClusterId and LocationId appear here but not on the request item, so they can only be filled in
/// by whatever builds the response.
/// </summary>
public sealed class EffectivePermissionContextDto
{
    public Guid OrganizationId { get; set; }
    public EffectivePermissionContextTypeDto ContextType { get; set; }
    public Guid? ResourceId { get; set; }
    public Guid? ClusterId { get; set; }
    public Guid? LocationId { get; set; }
    public string? DocumentPath { get; set; }
}

/// <summary>
/// FinalValue and CounterfactualOrdinaryValue are always present and default to the enum's zero
/// value. EntitlementCeiling, which uses the separate PermissionCeilingValueDto type, and
/// CredentialMaximum can be null. Nothing prevents two entries in Decisions from sharing a
/// CapabilityKey.
/// </summary>
public sealed class EffectivePermissionDecisionDto
{
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentValueDto FinalValue { get; set; }
    public PermissionAssignmentValueDto CounterfactualOrdinaryValue { get; set; }
    public PermissionCeilingValueDto? EntitlementCeiling { get; set; }
    public PermissionAssignmentValueDto? CredentialMaximum { get; set; }
    /// <summary>
    /// A stored flag, not derived here from EntitlementCeiling or FinalValue.
    /// </summary>
    public bool BlockedByEntitlement { get; set; }
    public List<EffectivePermissionGateOutcomeDto> VisibilityGates { get; set; } = new();
    public List<string> AllowedActions { get; set; } = new();
    public List<EffectivePermissionDecisionReasonDto> Reasons { get; set; } = new();
}

/// <summary>
/// Requirement and Applicability are free strings, and RequiredMinimum and ActualValue are
/// nullable, so a gate can report Satisfied without either value.
/// </summary>
public sealed class EffectivePermissionGateOutcomeDto
{
    public string Requirement { get; set; } = string.Empty;
    public bool Satisfied { get; set; }
    public string Applicability { get; set; } = string.Empty;
    public PermissionAssignmentValueDto? RequiredMinimum { get; set; }
    public PermissionAssignmentValueDto? ActualValue { get; set; }
}

/// <summary>
/// Requirement is optional, so a reason can consist of just a Code.
/// </summary>
public sealed class EffectivePermissionDecisionReasonDto
{
    public string Code { get; set; } = string.Empty;
    public string? Requirement { get; set; }
}

/// <summary>
/// Only PermissionVersion, PolicyVersion and EvaluatedAtUtc are non-nullable. If EvaluatedAtUtc is
/// never set it stays default(DateTime). The Utc suffixes are names only, because DateTime does not
/// enforce a Kind.
/// </summary>
public sealed class EffectivePermissionFreshnessDto
{
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    public Guid? EntitlementDefinitionId { get; set; }
    public string? EntitlementDefinitionKey { get; set; }
    public Guid? EntitlementVersionId { get; set; }
    public int? EntitlementVersionNumber { get; set; }
    public string? PolicyCatalogIdentity { get; set; }
    public int? PolicyCatalogSchemaVersion { get; set; }
    /// <summary>
    /// Kept as a plain string; no length or format is checked here.
    /// </summary>
    public string? PolicyCatalogSha256 { get; set; }
    public DateTime? EntitlementValidFromUtc { get; set; }
    public DateTime? EntitlementValidUntilUtc { get; set; }
    public DateTime? CredentialValidUntilUtc { get; set; }
    public DateTime EvaluatedAtUtc { get; set; }
    /// <summary>
    /// Each marker is labelled by its Key string, and nothing here stops two markers from sharing a
    /// Key or the list from being empty.
    /// </summary>
    public List<EffectivePermissionOperationalFreshnessMarkerDto> OperationalMarkers { get; set; } = new();
}

/// <summary>
/// PeriodStartUtc and PeriodBoundaryUtc are nullable, while both versions and UsageFreshAtUtc are
/// always present.
/// </summary>
public sealed class EffectivePermissionOperationalFreshnessMarkerDto
{
    public string Key { get; set; } = string.Empty;
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public DateTime? PeriodStartUtc { get; set; }
    public DateTime? PeriodBoundaryUtc { get; set; }
}

public sealed class EffectivePermissionCredentialDto
{
    public string Kind { get; set; } = string.Empty;
    public DateTime? ValidUntilUtc { get; set; }
}

/// <summary>
/// Kind is a free string and the three flags are independent booleans, so the type does not stop
/// them from contradicting each other.
/// </summary>
public sealed class EffectivePermissionAccessShellDto
{
    public string Kind { get; set; } = string.Empty;
    public bool HasNormalOrganizationShell { get; set; }
    public bool IsClusterLocalCompatibilityShell { get; set; }
    public bool OrganizationViewRequiredForShell { get; set; }
}

/// <summary>
/// Each of the five checks is nullable, so a response can omit any of them. ClusterCountCapacity
/// and LocationCountCapacity share one DTO type and are told apart only by their slot and the
/// ResourceType string.
/// </summary>
public sealed class EffectivePermissionOperationalPrerequisitesDto
{
    public EffectivePermissionStoragePrerequisiteDto? StorageCapacity { get; set; }
    public EffectivePermissionMonthlyJobPrerequisiteDto? MonthlyJobAdmission { get; set; }
    public EffectivePermissionResourceCountPrerequisiteDto? ClusterCountCapacity { get; set; }
    public EffectivePermissionResourceCountPrerequisiteDto? LocationCountCapacity { get; set; }
    public EffectivePermissionLifetimeJobPrerequisiteDto? LifetimeJobAdmission { get; set; }
    /// <summary>
    /// A stored flag, not computed from the five slots or AdditionalRequirements, so nothing here
    /// keeps it in step with their Outcome strings.
    /// </summary>
    public bool AllSatisfied { get; set; }
    public List<EffectivePermissionActionPrerequisiteDto> AdditionalRequirements { get; set; } = new();
}

/// <summary>
/// Every count except RequestedResources is nullable, unlike CurrentResourceUsageDto, so a response
/// can give Outcome and ReasonCode without figures. DetailedUsageIncluded travels next to those
/// figures but is not checked against them.
/// </summary>
public sealed class EffectivePermissionResourceCountPrerequisiteDto
{
    public string ResourceType { get; set; } = string.Empty;
    public OperationalLimitValueDto? EffectiveLimit { get; set; }
    public long? CurrentCount { get; set; }
    public long? ActiveReservationCount { get; set; }
    /// <summary>
    /// Non-nullable int matching the request's int? counts, so an omitted request count shows up as
    /// whatever number the filler chose, 0 by default.
    /// </summary>
    public int RequestedResources { get; set; }
    public long? RemainingResources { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
    public bool DetailedUsageIncluded { get; set; }
}

/// <summary>
/// Same fields as the monthly job prerequisite, minus PeriodStartUtc and ResetAtUtc.
/// </summary>
public sealed class EffectivePermissionLifetimeJobPrerequisiteDto
{
    public OperationalLimitValueDto? EffectiveLimit { get; set; }
    public long? AcceptedLogicalJobs { get; set; }
    public int RequestedLogicalJobs { get; set; }
    public long? RemainingLogicalJobs { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
    public bool DetailedUsageIncluded { get; set; }
}

/// <summary>
/// Pool is a string while the request uses OrganizationStoragePoolDto, so the enum has to be turned
/// into text when filling it. RequestedAdditionalBytes is a plain long here, although it is long?
/// on the request.
/// </summary>
public sealed class EffectivePermissionStoragePrerequisiteDto
{
    public string Pool { get; set; } = string.Empty;
    public OperationalLimitValueDto? EffectiveLimit { get; set; }
    public string? LimitSource { get; set; }
    public long? DurableBytes { get; set; }
    public long? ActiveReservationBytes { get; set; }
    public long RequestedAdditionalBytes { get; set; }
    public long? RemainingBytes { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
    public bool DetailedUsageIncluded { get; set; }
}

/// <summary>
/// Adds PeriodStartUtc and ResetAtUtc, both nullable here but required on MonthlyJobUsageDto.
/// </summary>
public sealed class EffectivePermissionMonthlyJobPrerequisiteDto
{
    public OperationalLimitValueDto? EffectiveLimit { get; set; }
    public long? AcceptedLogicalJobs { get; set; }
    public int RequestedLogicalJobs { get; set; }
    public long? RemainingLogicalJobs { get; set; }
    public DateTime? PeriodStartUtc { get; set; }
    public DateTime? ResetAtUtc { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
    public bool DetailedUsageIncluded { get; set; }
}

/// <summary>
/// Generic entry for AdditionalRequirements, with a requirement name, an outcome and an optional
/// reason but no limit or count fields.
/// </summary>
public sealed class EffectivePermissionActionPrerequisiteDto
{
    public string Requirement { get; set; } = string.Empty;
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
}

/// <summary>
/// Almost every identity field is nullable, so an organization can be described by PolicyVersion,
/// an Availability string and empty ceiling and limit lists alone.
/// </summary>
public sealed class OrganizationEntitlementDto
{
    public Guid OrganizationId { get; set; }
    public Guid? PinId { get; set; }
    public Guid? DefinitionId { get; set; }
    public string? DefinitionKey { get; set; }
    public Guid? EntitlementVersionId { get; set; }
    public int? EntitlementVersionNumber { get; set; }
    public long PolicyVersion { get; set; }
    public string Availability { get; set; } = string.Empty;
    public DateTime? ValidFromUtc { get; set; }
    public DateTime? ValidUntilUtc { get; set; }
    public List<EntitlementPermissionCeilingDto> PermissionCeilings { get; set; } = new();
    public List<EntitlementOperationalLimitDto> OperationalLimits { get; set; } = new();
}

/// <summary>
/// Unlike the prerequisite DTOs, every nested object here is non-nullable and starts as a new
/// instance, and ValidUntilUtc is required. Document and bundle storage use the same
/// StorageUsageDto type and are told apart by property and by their Pool strings.
/// </summary>
public sealed class OrganizationUsageDto
{
    public Guid OrganizationId { get; set; }
    public long PolicyVersion { get; set; }
    public StorageUsageDto DocumentStorage { get; set; } = new();
    public StorageUsageDto BundleStorage { get; set; } = new();
    public CurrentResourceUsageDto Clusters { get; set; } = new();
    public CurrentResourceUsageDto Locations { get; set; } = new();
    public MonthlyJobUsageDto MonthlyJobs { get; set; } = new();
    public LifetimeJobUsageDto LifetimeJobs { get; set; } = new();
    public DateTime EvaluatedAtUtc { get; set; }
    public DateTime ValidUntilUtc { get; set; }
}

public sealed class CurrentResourceUsageDto
{
    public string ResourceType { get; set; } = string.Empty;
    /// <summary>
    /// EffectiveLimit is non-null after construction, and among the counts only RemainingResources
    /// is nullable.
    /// </summary>
    public OperationalLimitValueDto EffectiveLimit { get; set; } = new();
    public long CurrentCount { get; set; }
    public long ActiveReservationCount { get; set; }
    public long? RemainingResources { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
}

public sealed class StorageUsageDto
{
    public string Pool { get; set; } = string.Empty;
    public OperationalLimitValueDto EffectiveLimit { get; set; } = new();
    public string LimitSource { get; set; } = string.Empty;
    public long DurableBytes { get; set; }
    public long ActiveReservationBytes { get; set; }
    public long? RemainingBytes { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
}

/// <summary>
/// PeriodStartUtc and ResetAtUtc are required here and stay default(DateTime) if never set.
/// </summary>
public sealed class MonthlyJobUsageDto
{
    public OperationalLimitValueDto EffectiveLimit { get; set; } = new();
    public long AcceptedLogicalJobs { get; set; }
    public long? RemainingLogicalJobs { get; set; }
    public DateTime PeriodStartUtc { get; set; }
    public DateTime ResetAtUtc { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
}

public sealed class LifetimeJobUsageDto
{
    public OperationalLimitValueDto EffectiveLimit { get; set; } = new();
    public long AcceptedLogicalJobs { get; set; }
    public long? RemainingLogicalJobs { get; set; }
    public long PolicyVersion { get; set; }
    public long UsageVersion { get; set; }
    public DateTime UsageFreshAtUtc { get; set; }
    public string Outcome { get; set; } = string.Empty;
    public string? ReasonCode { get; set; }
}

/// <summary>
/// Value is a free string rather than the PermissionCeilingValueDto enum used on decisions, so
/// nothing here checks it against that enum.
/// </summary>
public sealed class EntitlementPermissionCeilingDto
{
    public string CapabilityKey { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;
}

/// <summary>
/// Value starts as a new OperationalLimitValueDto, so it is non-null after construction.
/// </summary>
public sealed class EntitlementOperationalLimitDto
{
    public string DescriptorKey { get; set; } = string.Empty;
    public OperationalLimitValueDto Value { get; set; } = new();
}

/// <summary>
/// ConcurrencyVersion has the same long type as ExpectedConcurrencyVersion on the update, delete
/// and retire requests. IsRetired, RetiredAtUtc and RetirementReason are separate fields that are
/// not kept in step here.
/// </summary>
public sealed class EntitlementDefinitionDto
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string Provenance { get; set; } = string.Empty;
    public bool IsRetired { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? RetiredAtUtc { get; set; }
    public string? RetirementReason { get; set; }
    public long ConcurrencyVersion { get; set; }
}

/// <summary>
/// The three policy catalog fields are required here and have nullable counterparts on
/// EffectivePermissionFreshnessDto, as do Id and VersionNumber.
/// </summary>
public sealed class EntitlementVersionDto
{
    public Guid Id { get; set; }
    public Guid DefinitionId { get; set; }
    public int VersionNumber { get; set; }
    public string PolicyCatalogIdentity { get; set; } = string.Empty;
    public int PolicyCatalogSchemaVersion { get; set; }
    public string PolicyCatalogSha256 { get; set; } = string.Empty;
    public DateTime PublishedAtUtc { get; set; }
    public Guid PublishedByUserId { get; set; }
    public bool IsRetired { get; set; }
    public DateTime? RetiredAtUtc { get; set; }
    public string? RetirementReason { get; set; }
    public List<EntitlementPermissionCeilingDto> PermissionCeilings { get; set; } = new();
    public List<EntitlementOperationalLimitDto> OperationalLimits { get; set; } = new();
}

/// <summary>
/// BasedOnVersionId is nullable, so a draft can exist with no published version behind it.
/// ConcurrencyVersion is tracked per draft as well as per definition.
/// </summary>
public sealed class EntitlementDraftDto
{
    public Guid Id { get; set; }
    public Guid DefinitionId { get; set; }
    public Guid? BasedOnVersionId { get; set; }
    public string PolicyCatalogIdentity { get; set; } = string.Empty;
    public int PolicyCatalogSchemaVersion { get; set; }
    public string PolicyCatalogSha256 { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
    public List<EntitlementPermissionCeilingDto> PermissionCeilings { get; set; } = new();
    public List<EntitlementOperationalLimitDto> OperationalLimits { get; set; } = new();
}

/// <summary>
/// A new instance holds empty Versions and Drafts lists rather than null, so a definition with
/// neither can still be enumerated.
/// </summary>
public sealed class EntitlementDefinitionDetailDto
{
    public EntitlementDefinitionDto Definition { get; set; } = new();
    public List<EntitlementVersionDto> Versions { get; set; } = new();
    public List<EntitlementDraftDto> Drafts { get; set; } = new();
}

public sealed class EntitlementPolicyValidationIssueDto
{
    public string Code { get; set; } = string.Empty;
    public string Severity { get; set; } = string.Empty;
    public string DescriptorKey { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
}

/// <summary>
/// IsValid is stored separately, and nothing here ties it to the Severity strings of the Issues.
/// </summary>
public sealed class EntitlementPolicyValidationDto
{
    public bool IsValid { get; set; }
    public List<EntitlementPolicyValidationIssueDto> Issues { get; set; } = new();
}

/// <summary>
/// ComparedVersionId is nullable, so a draft can be compared with no published version on the other
/// side.
/// </summary>
public sealed class EntitlementDraftDiffDto
{
    public Guid DraftId { get; set; }
    public Guid? ComparedVersionId { get; set; }
    public List<EntitlementPermissionCeilingDiffDto> PermissionChanges { get; set; } = new();
    public List<EntitlementOperationalLimitDiffDto> OperationalLimitChanges { get; set; } = new();
}

/// <summary>
/// Both sides are nullable, so a row can show a ceiling present on only one side.
/// </summary>
public sealed class EntitlementPermissionCeilingDiffDto
{
    public string CapabilityKey { get; set; } = string.Empty;
    public string? PublishedValue { get; set; }
    public string? DraftValue { get; set; }
}

/// <summary>
/// Both sides are nullable, so a row can show a limit present on only the draft or only the
/// published version.
/// </summary>
public sealed class EntitlementOperationalLimitDiffDto
{
    public string DescriptorKey { get; set; } = string.Empty;
    public OperationalLimitValueDto? PublishedValue { get; set; }
    public OperationalLimitValueDto? DraftValue { get; set; }
}

/// <summary>
/// Draft is nullable, so a definition change can return without one. AuditEventId and CorrelationId
/// are required here, though CorrelationId is optional on the requests.
/// </summary>
public sealed class EntitlementDefinitionMutationResponse
{
    public EntitlementDefinitionDto Definition { get; set; } = new();
    public EntitlementDraftDto? Draft { get; set; }
    public Guid AuditEventId { get; set; }
    public Guid CorrelationId { get; set; }
}

public sealed class EntitlementDraftMutationResponse
{
    public EntitlementDraftDto Draft { get; set; } = new();
    public EntitlementPolicyValidationDto Validation { get; set; } = new();
    public EntitlementDraftDiffDto Diff { get; set; } = new();
    public Guid AuditEventId { get; set; }
    public Guid CorrelationId { get; set; }
}

public sealed class EntitlementVersionPublicationResponse
{
    public EntitlementVersionDto Version { get; set; } = new();
    public EntitlementPolicyValidationDto Validation { get; set; } = new();
    public Guid AuditEventId { get; set; }
    public Guid CorrelationId { get; set; }
}

/// <summary>
/// The only unsealed class in this file, which is what lets CloneEntitlementDefinitionRequest
/// derive from it and inherit its four properties.
/// </summary>
public class CreateEntitlementDefinitionRequest
{
    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public Guid? CorrelationId { get; set; }
}

/// <summary>
/// Inherits Key, DisplayName, Description and CorrelationId from the base class and adds
/// SourceVersionId as a non-nullable Guid.
/// </summary>
public sealed class CloneEntitlementDefinitionRequest : CreateEntitlementDefinitionRequest
{
    public Guid SourceVersionId { get; set; }
}

/// <summary>
/// There is no Key field, so this request cannot change the key. ExpectedConcurrencyVersion is a
/// long, like ConcurrencyVersion on EntitlementDefinitionDto.
/// </summary>
public sealed class UpdateEntitlementDefinitionRequest
{
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public long ExpectedConcurrencyVersion { get; set; }
    public Guid? CorrelationId { get; set; }
}

/// <summary>
/// Reason defaults to an empty string, and no length or content is checked here.
/// </summary>
public sealed class DeleteEntitlementDefinitionRequest
{
    public long ExpectedConcurrencyVersion { get; set; }
    public string Reason { get; set; } = string.Empty;
    public Guid? CorrelationId { get; set; }
}

/// <summary>
/// All the replacement and transition fields are nullable, so a request may carry any combination
/// of them; nothing here checks that they fit together.
/// </summary>
public sealed class RetireEntitlementRequest
{
    public long ExpectedConcurrencyVersion { get; set; }
    public string Reason { get; set; } = string.Empty;
    public Guid? ReplacementCreationDefaultVersionId { get; set; }
    public EntitlementPendingTransitionResolutionDto? PendingTransitionResolution { get; set; }
    public Guid? ReplacementPendingTransitionTargetVersionId { get; set; }
    public Guid? CorrelationId { get; set; }
}
