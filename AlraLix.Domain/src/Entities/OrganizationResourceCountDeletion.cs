/*
 * Records one committed deletion of clusters and locations for an organization, with its
 * idempotency key, correlation id, the counts removed and the commit time.
 */
namespace AlraLix.Domain.Entities;

public class OrganizationResourceCountDeletion
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public Guid CorrelationId { get; set; }
    public long DeletedClusterCount { get; set; }
    public long DeletedLocationCount { get; set; }
    public DateTime CommittedAtUtc { get; set; }

    public Organization Organization { get; set; } = null!;
}
