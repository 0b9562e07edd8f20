/*
 * Reserves bytes in one storage pool against an organization's storage usage row. The reservation
 * is identified by an idempotency key and a correlation id, and carries a status, creation, expiry
 * and completion times, and an optional acting user.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStorageReservation
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrganizationStorageUsageId { get; set; }
    public OrganizationStoragePool Pool { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public Guid CorrelationId { get; set; }
    public long ReservedBytes { get; set; }
    /// <summary>
    /// CommittedBytes is nullable and kept apart from ReservedBytes, so the committed size can
    /// differ from the size reserved.
    /// </summary>
    public long? CommittedBytes { get; set; }
    public OrganizationStorageReservationStatus Status { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public Guid? ActorUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public OrganizationStorageUsage Usage { get; set; } = null!;
}
