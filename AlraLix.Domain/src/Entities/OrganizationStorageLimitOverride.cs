/*
 * Overrides the storage limit for one pool of an organization. It holds a mode and an optional
 * byte count, the policy version, who created and last updated it, and when.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStorageLimitOverride
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public OrganizationStoragePool Pool { get; set; }
    public OrganizationStorageLimitOverrideMode Mode { get; set; }
    public long? FiniteBytes { get; set; }
    public long PolicyVersion { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
}
