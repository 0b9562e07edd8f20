/*
 * Records one job charge against a monthly usage row. It carries the organization and period, an
 * idempotency key, the requesting user and credential kind, a JSON snapshot of the authorizing
 * actor, a correlation id, the entitlement and policy versions in force, and the charge time.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationMonthlyJobUsageCharge
{
    public Guid Id { get; set; }
    public Guid OrganizationMonthlyJobUsageId { get; set; }
    public Guid OrganizationId { get; set; }
    public DateTime PeriodStartUtc { get; set; }
    public string IdempotencyKey { get; set; } = string.Empty;
    public Guid RequesterUserId { get; set; }
    public PermissionActorCredentialKind RequesterCredentialKind { get; set; }
    public Guid? RequesterCredentialId { get; set; }
    /// <summary>
    /// Initialized to null! rather than an empty string, so a new instance holds null here until
    /// the snapshot JSON is assigned.
    /// </summary>
    public string AuthorizationActorSnapshotJson { get; set; } = null!;
    public Guid CorrelationId { get; set; }
    public Guid EntitlementVersionId { get; set; }
    public long PolicyVersion { get; set; }
    public DateTime ChargedAtUtc { get; set; }

    public OrganizationMonthlyJobUsage Usage { get; set; } = null!;
    public Organization Organization { get; set; } = null!;
    public Job Job { get; set; } = null!;
    public User RequesterUser { get; set; } = null!;
    public EntitlementVersion EntitlementVersion { get; set; } = null!;
}
