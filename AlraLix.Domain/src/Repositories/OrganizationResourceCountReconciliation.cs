using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Rebuilds one organization's source-derived inventory in the caller's
/// authoritative archive/import transaction.
/// </summary>
public sealed record OrganizationResourceCountReconciliation(Guid OrganizationId,
    DateTime InventoryCapturedAtUtc, DateTime ReconciledAtUtc, string Correlation,
    long ExpectedConcurrencyVersion);
