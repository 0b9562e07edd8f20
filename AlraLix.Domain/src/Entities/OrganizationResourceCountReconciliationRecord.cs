/*
 * Logs one reconciliation of an organization's cluster and location counts: the correlation, the
 * durable counts found, when the inventory was captured and when the reconciliation ran.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationResourceCountReconciliationRecord
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string Correlation { get; set; } = string.Empty;
    public long DurableClusterCount { get; set; }
    public long DurableLocationCount { get; set; }
    public DateTime InventoryCapturedAtUtc { get; set; }
    public DateTime ReconciledAtUtc { get; set; }

    public Organization Organization { get; set; } = null!;
}
