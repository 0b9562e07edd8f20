/*
 * Keeps an organization's running count of accepted jobs over its lifetime. Next to it sit the
 * baseline count, the baseline's source and capture time, the time and correlation of the last
 * reconciliation, and two separate version counters.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationLifetimeJobUsage
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string BaselineSource { get; set; } = string.Empty;
    public long BaselineAcceptedJobCount { get; set; }
    public long AcceptedJobCount { get; set; }
    public DateTime BaselineCapturedAtUtc { get; set; }
    public DateTime? LastReconciledAtUtc { get; set; }
    public string? LastReconciliationCorrelation { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long UsageVersion { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
}
