/*
 * Counts accepted jobs for one organization in one period, identified by the period's UTC start.
 * It has version counters and the charge rows recorded against that period; the charge list starts
 * empty on a new instance.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationMonthlyJobUsage
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public DateTime PeriodStartUtc { get; set; }
    public long AcceptedJobCount { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long UsageVersion { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public ICollection<OrganizationMonthlyJobUsageCharge> Charges { get; set; } =
        new List<OrganizationMonthlyJobUsageCharge>();
}
