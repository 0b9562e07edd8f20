/*
 * Per-owner storage snapshot that reports usage bytes, file counts, quotas and remaining bytes
 * separately for documents and for bundles. Quota and remaining values are nullable and sit beside
 * explicit unlimited flags; the type works out none of these from the others.
 */
using AlraLix.Contracts.Spatial;

namespace AlraLix.Contracts.Storage;

public sealed class OwnerStorageStatusDto
{
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public long DocumentUsageBytes { get; set; }
    public int DocumentFileCount { get; set; }
    public long? DocumentQuotaBytes { get; set; }
    public long? DocumentRemainingBytes { get; set; }
    public bool IsDocumentUnlimited { get; set; }
    public long BundleUsageBytes { get; set; }
    public int BundleFileCount { get; set; }
    public long? BundleQuotaBytes { get; set; }
    public long? BundleRemainingBytes { get; set; }
    public bool IsBundleUnlimited { get; set; }
    public DateTime? QuotaUpdatedAtUtc { get; set; }
}
