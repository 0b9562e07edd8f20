/*
 * Models an organization invitation as plain data classes joined by id and navigation pairs.
 * OrgInvitation is the root, and every child row repeats both OrganizationId and OrgInvitationId,
 * so children can be filtered by organization without going through the invitation. Group choices
 * are kept twice: as a flat AuthorizedGroups list and as numbered GroupRevisions, whose items and
 * ceilings hang off a RevisionId, with CurrentGroupRevisionId pointing at one revision. Email
 * sending is recorded as outbox rows, each with its own attempt history, and DeliveryGeneration
 * values tie them to the invitation's send rounds. The classes hold no behaviour, so states,
 * timestamps and counters change only when callers set them.
 */
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class OrgInvitation
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Organization? Organization { get; set; }
    /// <summary>
    /// Optional link to an existing user; when it is null, only the email fields identify who was
    /// invited.
    /// </summary>
    public Guid? InvitedUserId { get; set; }
    public string InvitedEmail { get; set; } = string.Empty;
    /// <summary>
    /// Kept beside InvitedEmail as a second form of the address. Nothing here derives one from the
    /// other, so callers must set both together.
    /// </summary>
    public string NormalizedInvitedEmail { get; set; } = string.Empty;
    public Role Role { get; set; }
    /// <summary>
    /// Lifecycle and delivery are separate enums, so a delivery outcome can be recorded without
    /// touching the lifecycle state, and the reverse.
    /// </summary>
    public OrgInvitationLifecycleState LifecycleState { get; set; }
    public OrgInvitationDeliveryState DeliveryState { get; set; }
    /// <summary>
    /// Only this hash string is stored on the entity; no plain token field exists here.
    /// </summary>
    public string TokenHash { get; set; } = string.Empty;
    /// <summary>
    /// Starts at 1 for a new invitation. Outbox rows and delivery attempts each carry their own
    /// DeliveryGeneration, and matching the values ties them to one send round.
    /// </summary>
    public int DeliveryGeneration { get; set; } = 1;
    public DateTime? LastDeliveryAttemptAtUtc { get; set; }
    public string? DeliveryFailureCode { get; set; }
    /// <summary>
    /// Points at one row among GroupRevisions; it stays null until a revision is set.
    /// </summary>
    public Guid? CurrentGroupRevisionId { get; set; }
    public OrgInvitationGroupRevision? CurrentGroupRevision { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    /// <summary>
    /// AcceptedAt, RevokedAt, ExpiredAt and SupersededAt are separate nullable timestamps, one per
    /// way the invitation can end, with TerminalReason as free text beside them.
    /// </summary>
    public DateTime? AcceptedAt { get; set; }
    public Guid? AcceptedByUserId { get; set; }
    public DateTime? RevokedAt { get; set; }
    public DateTime? ExpiredAt { get; set; }
    public DateTime? SupersededAt { get; set; }
    public string? TerminalReason { get; set; }
    /// <summary>
    /// The five authorization provenance fields are all nullable, so an invitation can exist before
    /// any authorization is recorded on it.
    /// </summary>
    public int? AuthorizationSnapshotVersion { get; set; }
    public Guid? AuthorizationCorrelationId { get; set; }
    public long? AuthorizedPolicyVersion { get; set; }
    public DateTime? AuthorizedAtUtc { get; set; }
    public Guid? AuthorizedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }
    /// <summary>
    /// Every collection starts as an empty list, so callers can add children without a null check.
    /// </summary>
    public ICollection<OrgInvitationGroupSnapshot> AuthorizedGroups { get; set; } = new List<OrgInvitationGroupSnapshot>();
    public ICollection<OrgInvitationGroupRevision> GroupRevisions { get; set; } = new List<OrgInvitationGroupRevision>();
    public ICollection<OrgInvitationDirectAssignmentSnapshot> AuthorizedDirectAssignments { get; set; } = new List<OrgInvitationDirectAssignmentSnapshot>();
    public ICollection<OrgInvitationAdministrativeCeilingSnapshot> ApprovedAdministrativeCeilings { get; set; } = new List<OrgInvitationAdministrativeCeilingSnapshot>();
    public ICollection<OrgInvitationEmailOutbox> EmailDeliveries { get; set; } = new List<OrgInvitationEmailOutbox>();
}

/// <summary>Non-PII provenance row for a permission group selected in an invitation.</summary>
public class OrgInvitationGroupSnapshot
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public Guid PermissionGroupId { get; set; }
    /// <summary>
    /// Stores the group's permission version next to its id, so comparing it with the group's
    /// current version shows whether the group changed since this row was written.
    /// </summary>
    public long PermissionGroupPermissionVersion { get; set; }
    public OrgInvitation? OrgInvitation { get; set; }
    public PermissionGroup? PermissionGroup { get; set; }
}

public class OrgInvitationGroupRevision
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    /// <summary>
    /// Numbers the revisions of one invitation; this class neither assigns nor checks the number.
    /// </summary>
    public int RevisionNumber { get; set; }
    /// <summary>
    /// Unlike the invitation's own nullable authorization fields, the authorizer, time, correlation
    /// and versions are required on every revision.
    /// </summary>
    public Guid AuthorizedByUserId { get; set; }
    public DateTime AuthorizedAtUtc { get; set; }
    public Guid CorrelationId { get; set; }
    public long PolicyVersion { get; set; }
    public long AuthorizationStateConcurrencyVersion { get; set; }
    /// <summary>
    /// The protected-owner flag has its own nullable authorizer, time and correlation fields,
    /// separate from the revision-wide ones above.
    /// </summary>
    public bool ProtectedOwnerIntent { get; set; }
    public Guid? ProtectedOwnerIntentAuthorizedByUserId { get; set; }
    public DateTime? ProtectedOwnerIntentAuthorizedAtUtc { get; set; }
    public Guid? ProtectedOwnerIntentCorrelationId { get; set; }
    public OrgInvitation? OrgInvitation { get; set; }
    public ICollection<OrgInvitationGroupRevisionItem> Items { get; set; } = new List<OrgInvitationGroupRevisionItem>();
    public ICollection<OrgInvitationGroupRevisionAdministrativeCeiling> ApprovedAdministrativeCeilings { get; set; } = new List<OrgInvitationGroupRevisionAdministrativeCeiling>();
}

public class OrgInvitationGroupRevisionItem
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public Guid RevisionId { get; set; }
    public Guid PermissionGroupId { get; set; }
    public long PermissionGroupPermissionVersion { get; set; }
    /// <summary>
    /// Keeps a copy of the group name on the item. This class has no PermissionGroup navigation,
    /// unlike OrgInvitationGroupSnapshot, so the name is available without loading the group.
    /// </summary>
    public string PermissionGroupNameSnapshot { get; set; } = string.Empty;
    public OrgInvitationGroupRevision? Revision { get; set; }
}

public class OrgInvitationGroupRevisionAdministrativeCeiling
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public Guid RevisionId { get; set; }
    /// <summary>
    /// Capability key, scope type, scope id and optional document path together name one grant
    /// target. The direct-assignment and ceiling snapshot classes below use the same shape.
    /// </summary>
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentScopeType ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public string? DocumentPath { get; set; }
    public PermissionAssignmentValue MaximumValue { get; set; }
    public OrgInvitationGroupRevision? Revision { get; set; }
}

/// <summary>Non-PII provenance for one exact authorized grant accepted with this invitation.</summary>
public class OrgInvitationDirectAssignmentSnapshot
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentScopeType ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public string? DocumentPath { get; set; }
    /// <summary>
    /// Holds the exact granted value, where the ceiling classes hold a MaximumValue bound instead.
    /// </summary>
    public PermissionAssignmentValue Value { get; set; }
    public OrgInvitation? OrgInvitation { get; set; }
}

/// <summary>Immutable non-PII ceiling approved for one removable invitation grant.</summary>
public class OrgInvitationAdministrativeCeilingSnapshot
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentScopeType ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public string? DocumentPath { get; set; }
    public PermissionAssignmentValue MaximumValue { get; set; }
    public OrgInvitation? OrgInvitation { get; set; }
}

/// <summary>Transactional delivery evidence.</summary>
public class OrgInvitationEmailOutbox
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public int DeliveryGeneration { get; set; }
    public OrgInvitationEmailOutboxStatus Status { get; set; }
    /// <summary>
    /// The payload is nullable while EncryptionKeyId is required, so a row can keep its key id
    /// after it has no payload.
    /// </summary>
    public string? EncryptedPayload { get; set; }
    public string EncryptionKeyId { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime AvailableAtUtc { get; set; }
    public Guid? LeaseId { get; set; }
    public DateTime? LeaseExpiresAtUtc { get; set; }
    /// <summary>
    /// AttemptCount and MaxAttempts are stored side by side; this class does not compare them.
    /// </summary>
    public int AttemptCount { get; set; }
    public int MaxAttempts { get; set; }
    public DateTime? LastAttemptAtUtc { get; set; }
    public DateTime? SentAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? SecretPurgedAtUtc { get; set; }
    public string? LastFailureCode { get; set; }
    public string? LastFailureDetail { get; set; }
    public long ConcurrencyVersion { get; set; }
    public OrgInvitation? OrgInvitation { get; set; }
    public ICollection<OrgInvitationEmailDeliveryAttempt> Attempts { get; set; } = new List<OrgInvitationEmailDeliveryAttempt>();
}

public class OrgInvitationEmailDeliveryAttempt
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrgInvitationId { get; set; }
    public Guid OutboxId { get; set; }
    public int DeliveryGeneration { get; set; }
    /// <summary>
    /// Each attempt row repeats OutboxId and DeliveryGeneration, so it identifies both the outbox
    /// row and the send round it belongs to.
    /// </summary>
    public int AttemptNumber { get; set; }
    public OrgInvitationEmailDeliveryAttemptOutcome Outcome { get; set; }
    public DateTime StartedAtUtc { get; set; }
    /// <summary>
    /// CompletedAtUtc is required here but nullable on the outbox, so an attempt row carries both
    /// its start and finish times.
    /// </summary>
    public DateTime CompletedAtUtc { get; set; }
    public string? FailureCode { get; set; }
    public string? FailureDetail { get; set; }
    public OrgInvitationEmailOutbox? Outbox { get; set; }
}
