/*
 * Stores optional document and bundle byte limits for one owner, identified by OwnerType plus
 * OwnerId. Each limit is a nullable long that can be left unset on its own.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Administrator-managed byte quota for an account or organisation storage owner.</summary>
public class OwnerStorageQuota
{
    public Guid Id { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public long? DocumentQuotaBytes { get; set; }
    public long? BundleQuotaBytes { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid? UpdatedByUserId { get; set; }
}
