/*
 * Immutable records carrying the inputs to reconcile an organization's storage usage for one pool
 * and its monthly job usage for one period.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

public sealed record OrganizationStorageUsageReconciliation(
    Guid UsageId,
    Guid OrganizationId,
    OrganizationStoragePool Pool,
    long DurableBytes,
    long ActiveReservationBytes,
    DateTime InventoryCapturedAtUtc,
    DateTime ReconciledAtUtc,
    string Correlation,
    long ExpectedConcurrencyVersion);

/// <summary>
/// Identifies the month by its start time and carries no byte counts.
/// </summary>
public sealed record OrganizationMonthlyJobUsageReconciliation(
    Guid OrganizationId,
    DateTime PeriodStartUtc,
    DateTime ReconciledAtUtc,
    long ExpectedConcurrencyVersion);
