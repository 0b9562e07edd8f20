/*
 * Holds per-organization authorization bookkeeping: a state row with permission and policy version
 * counters, an audit event log, and an outbox whose entries lead to consumer receipts, projection
 * invalidations and convergence receipts. Those downstream rows repeat the outbox id,
 * DeliveryGeneration, CorrelationId and both version numbers, so each can be matched to the exact
 * delivery round and versions it saw. A migration state row per organization tracks progress
 * through a status enum and step timestamps.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationAuthorizationState
{
    /// <summary>
    /// There is no separate Id property, so OrganizationId is the only identifier on this row.
    /// </summary>
    public Guid OrganizationId { get; set; }
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    /// <summary>
    /// A new state row defaults to Enforced unless the mode is set explicitly.
    /// </summary>
    public OrganizationPermissionMode PermissionMode { get; set; } = OrganizationPermissionMode.Enforced;
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization? Organization { get; set; }
}

public class PermissionAuditEvent
{
    public Guid Id { get; set; }
    /// <summary>
    /// Nullable, so an audit event can be recorded without belonging to any organization.
    /// </summary>
    public Guid? OrganizationId { get; set; }
    public DateTime OccurredAtUtc { get; set; }
    public PermissionActorCredentialKind ActorCredentialKind { get; set; }
    public Guid? ActorUserId { get; set; }
    public Guid? ActorCredentialId { get; set; }
    public string Action { get; set; } = string.Empty;
    public string TargetType { get; set; } = string.Empty;
    public Guid? TargetId { get; set; }
    public string? CapabilityKey { get; set; }
    public Guid? EntitlementDefinitionId { get; set; }
    public string? EntitlementDefinitionKey { get; set; }
    public Guid? EntitlementVersionId { get; set; }
    public string? PolicyDescriptorKey { get; set; }
    public PermissionAssignmentScopeType? ScopeType { get; set; }
    public Guid? ScopeId { get; set; }
    public string? DocumentPath { get; set; }
    /// <summary>
    /// The NotMapped attribute keeps ResourceDisclosure out of the mapped columns. Its value lives
    /// only on the in-memory object and is not read back when the event is loaded from storage.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public PermissionAuditResourceDisclosure ResourceDisclosure { get; set; }
    public PermissionAuditResult Result { get; set; }
    public Guid CorrelationId { get; set; }
    public string? IdempotencyKey { get; set; }
    public string? Reason { get; set; }
    /// <summary>
    /// Before and after states are free JSON text with no fixed schema at this level.
    /// </summary>
    public string? BeforeJson { get; set; }
    public string? AfterJson { get; set; }
    public long? PermissionVersion { get; set; }
    public long? PolicyVersion { get; set; }

    public Organization? Organization { get; set; }
}

public class PermissionChangeOutbox
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string EventType { get; set; } = string.Empty;
    public PermissionChangeOutboxStatus Status { get; set; }
    public Guid CorrelationId { get; set; }
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    public string PayloadJson { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime AvailableAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? PublishedAtUtc { get; set; }
    public int PublishAttempts { get; set; }
    public string? LastError { get; set; }
    /// <summary>
    /// Downstream receipts and invalidations copy this generation, which separates work done for
    /// the first delivery of an entry from work done for a later replay.
    /// </summary>
    public int DeliveryGeneration { get; set; }
    public DateTime? LastDeadLetteredAtUtc { get; set; }
    public DateTime? LastReplayedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization? Organization { get; set; }
    public ICollection<PermissionChangeOutboxConsumerReceipt> ConsumerReceipts { get; set; } = new List<PermissionChangeOutboxConsumerReceipt>();
}

public class PermissionChangeOutboxConsumerReceipt
{
    /// <summary>
    /// There is no Id property; the outbox id, delivery generation and consumer key are the fields
    /// that tell receipts apart.
    /// </summary>
    public Guid PermissionChangeOutboxId { get; set; }
    public int DeliveryGeneration { get; set; }
    public string ConsumerKey { get; set; } = string.Empty;
    public DateTime ConsumedAtUtc { get; set; }
    public Guid CorrelationId { get; set; }
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    public PermissionChangeOutbox? OutboxEntry { get; set; }
}

public class PermissionProjectionInvalidation
{
    /// <summary>
    /// Uses a long Id, unlike the Guid ids elsewhere in this file.
    /// </summary>
    public long Id { get; set; }
    public Guid OrganizationId { get; set; }
    public PermissionProjectionSurface Surface { get; set; }
    public Guid OutboxEventId { get; set; }
    public int DeliveryGeneration { get; set; }
    public Guid CorrelationId { get; set; }
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    public Guid? EntitlementVersionId { get; set; }
    public DateTime InvalidatedAtUtc { get; set; }

    public Organization? Organization { get; set; }
    public PermissionChangeOutbox? OutboxEntry { get; set; }
}

public class PermissionProjectionConvergenceReceipt
{
    public Guid PermissionChangeOutboxId { get; set; }
    public int DeliveryGeneration { get; set; }
    public PermissionProjectionSurface Surface { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid CorrelationId { get; set; }
    public long PermissionVersion { get; set; }
    public long PolicyVersion { get; set; }
    /// <summary>
    /// The gap between the two timestamps gives the convergence lag; for example, an event at
    /// 12:00:00 that converged at 12:00:03 lagged 3 seconds.
    /// </summary>
    public DateTime OriginatingEventAtUtc { get; set; }
    public DateTime ConvergedAtUtc { get; set; }

    public Organization? Organization { get; set; }
    public PermissionChangeOutbox? OutboxEntry { get; set; }
}

public class PermissionMigrationState
{
    public Guid OrganizationId { get; set; }
    public Guid CorrelationId { get; set; }
    public PermissionMigrationStatus Status { get; set; }
    /// <summary>
    /// Manifest version and hash are nullable, so a migration row can exist before any manifest is
    /// recorded.
    /// </summary>
    public string? ManifestVersion { get; set; }
    public string? ManifestSha256 { get; set; }
    public DateTime? InventoryCapturedAtUtc { get; set; }
    public DateTime? ShadowComparedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public string? LastError { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization? Organization { get; set; }
}
