/*
 * Records one managed-folder operation for an organization. Each row pairs a kind and status with
 * an idempotency key, optional source and target paths, and retry bookkeeping: an attempt count,
 * the time it becomes available, and an optional lease expiry.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

/// <summary>Crash-recovery ledger for physical managed-folder effects bound to a permission assignment.</summary>
public class PermissionManagedFolderReconciliationState
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    /// <summary>
    /// Both links are nullable, so a row can exist without the assignment or the folder it
    /// concerns.
    /// </summary>
    public Guid? PermissionAssignmentId { get; set; }
    public Guid? DocumentFolderId { get; set; }
    public PermissionAssignmentScopeType ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public PermissionManagedFolderReconciliationKind Kind { get; set; }
    public PermissionManagedFolderReconciliationStatus Status { get; set; }
    /// <summary>
    /// The key is required; its uniqueness is not enforced by this class.
    /// </summary>
    public string IdempotencyKey { get; set; } = string.Empty;
    public string? SourcePath { get; set; }
    public string? TargetPath { get; set; }
    public Guid CorrelationId { get; set; }
    public int AttemptCount { get; set; }
    public DateTime AvailableAtUtc { get; set; }
    public DateTime? LeaseExpiresAtUtc { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public string? LastError { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization? Organization { get; set; }
    public PermissionAssignment? PermissionAssignment { get; set; }
    public DocumentFolder? DocumentFolder { get; set; }
}
