/*
 * Tracks an organization's current cluster and location counts next to the counts held by active
 * reservations. It also keeps last reconciliation details, the inventory capture time, version
 * counters and the reservation rows, which start as an empty list.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationResourceCountUsage
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public long CurrentClusterCount { get; set; }
    public long CurrentLocationCount { get; set; }
    /// <summary>
    /// Reservation totals are stored apart from the current counts; this class does not combine
    /// them.
    /// </summary>
    public long ActiveClusterReservationCount { get; set; }
    public long ActiveLocationReservationCount { get; set; }
    public DateTime? LastReconciledAtUtc { get; set; }
    public string? LastReconciliationCorrelation { get; set; }
    public DateTime? InventoryCapturedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long UsageVersion { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public ICollection<OrganizationResourceCountReservation> Reservations { get; set; } =
        new List<OrganizationResourceCountReservation>();
}
