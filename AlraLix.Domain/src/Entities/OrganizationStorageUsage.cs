/*
 * Tracks, for one storage pool of an organization, the durable bytes and the bytes held by active
 * reservations. It also keeps last reconciliation details, a classification identity and its
 * SHA-256 value, the inventory capture time, version counters and its reservations, which start as
 * an empty list.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStorageUsage
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public OrganizationStoragePool Pool { get; set; }
    public long DurableBytes { get; set; }
    public long ActiveReservationBytes { get; set; }
    public DateTime? LastReconciledAtUtc { get; set; }
    public string? LastReconciliationCorrelation { get; set; }
    public string? ClassificationIdentity { get; set; }
    /// <summary>
    /// The SHA-256 value is kept as a string; this class does not fix its text encoding.
    /// </summary>
    public string? ClassificationSha256 { get; set; }
    public DateTime? InventoryCapturedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long UsageVersion { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public ICollection<OrganizationStorageReservation> Reservations { get; set; } =
        new List<OrganizationStorageReservation>();
}
