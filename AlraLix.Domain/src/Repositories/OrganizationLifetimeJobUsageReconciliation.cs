namespace AlraLix.Domain.Repositories;

/// <summary>
/// Identifies one aggregate O lifetime job reconciliation request.
/// </summary>
public sealed record OrganizationLifetimeJobUsageReconciliation(Guid OrganizationId,
    DateTime ReconciledAtUtc, string Correlation, long ExpectedConcurrencyVersion);
