/*
 * Logs one reconciliation of an organization's lifetime job usage: the correlation string, the
 * baseline count, the count of immutable charges and the accepted count at that point, plus when
 * it ran.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationLifetimeJobUsageReconciliationRecord
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string Correlation { get; set; } = string.Empty;
    public long BaselineAcceptedJobCount { get; set; }
    public long ImmutableChargeCount { get; set; }
    public long AcceptedJobCount { get; set; }
    public DateTime ReconciledAtUtc { get; set; }

    public Organization Organization { get; set; } = null!;
}
