/*
 * Holds cluster and location counts reserved against an organization's resource-count usage row.
 * The reservation is identified by an idempotency key and a correlation id, and carries a status,
 * creation, expiry and completion times, and an optional acting user.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationResourceCountReservation
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid OrganizationResourceCountUsageId { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public Guid CorrelationId { get; set; }
    public long ReservedClusterCount { get; set; }
    public long ReservedLocationCount { get; set; }
    /// <summary>
    /// The committed counts are nullable and kept apart from the reserved ones, so the final
    /// committed amount can differ from the reserved amount or stay unset.
    /// </summary>
    public long? CommittedClusterCount { get; set; }
    public long? CommittedLocationCount { get; set; }
    public OrganizationResourceCountReservationStatus Status { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public Guid? ActorUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public OrganizationResourceCountUsage Usage { get; set; } = null!;
}
