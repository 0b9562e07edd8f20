/*
 * Shapes per-organization storage overrides and four usage ledgers: storage bytes per pool,
 * monthly accepted jobs, cluster and location counts, and lifetime accepted jobs. It also defines
 * the requests that set an override or reconcile a ledger, and the responses they return. Each
 * ledger DTO carries a UsageVersion separate from its ConcurrencyVersion. Each reconcile request
 * sends an ExpectedUsageConcurrencyVersion, an optional CorrelationId and an IdempotencyKey that
 * starts empty. Every mutation response reports IsReplay beside its result.
 */
namespace AlraLix.Contracts.Permissions;

public sealed class OrganizationStorageOverrideDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    /// <summary>
    /// An enum with no initializer, so it takes the enum's zero value when not set.
    /// </summary>
    public OrganizationStoragePoolDto Pool { get; set; }

    public OrganizationStorageOverrideModeDto Mode { get; set; }

    /// <summary>
    /// Nullable and held separately from Mode, so an override can carry a mode with no byte count.
    /// </summary>
    public long? FiniteBytes { get; set; }

    public long PolicyVersion { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class OrganizationStorageUsageLedgerDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public OrganizationStoragePoolDto Pool { get; set; }

    public long DurableBytes { get; set; }

    /// <summary>
    /// Reserved bytes are kept apart from durable bytes rather than folded into one total.
    /// </summary>
    public long ActiveReservationBytes { get; set; }

    public DateTime? LastReconciledAtUtc { get; set; }

    public string? ClassificationIdentity { get; set; }

    /// <summary>
    /// Both classification fields are nullable, so a ledger that has never been classified leaves
    /// them null.
    /// </summary>
    public string? ClassificationSha256 { get; set; }

    public DateTime? InventoryCapturedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long UsageVersion { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class OrganizationCapacityAdministrationDto
{
    /// <summary>
    /// The document and bundle overrides are each nullable, while Usage starts as a new DTO.
    /// </summary>
    public OrganizationStorageOverrideDto? DocumentOverride { get; set; }

    public OrganizationStorageOverrideDto? BundleOverride { get; set; }

    public OrganizationUsageDto Usage { get; set; } = new();

    public long AuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class SetOrganizationCapacityOverrideRequest
{
    public OrganizationStorageOverrideModeDto Mode { get; set; }

    public long? FiniteBytes { get; set; }

    /// <summary>
    /// Two independent expectations, one for the override row and one for the organization's
    /// authorization state, each defaulting to 0 if omitted.
    /// </summary>
    public long ExpectedOverrideConcurrencyVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class OrganizationCapacityOverrideMutationResponse
{
    public OrganizationStorageOverrideDto Override { get; set; } = new();

    public OrganizationUsageDto Usage { get; set; } = new();

    public PermissionMutationVersionsDto Versions { get; set; } = new();

    public bool IsReplay { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class ReconcileOrganizationUsageRequest
{
    /// <summary>
    /// Unlike the other three reconcile requests, this one names a UsageId and supplies the byte
    /// totals and capture time itself.
    /// </summary>
    public Guid UsageId { get; set; }

    public long DurableBytes { get; set; }

    public long ActiveReservationBytes { get; set; }

    public DateTime InventoryCapturedAtUtc { get; set; }

    public long ExpectedUsageConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class OrganizationUsageReconciliationResponse
{
    public OrganizationStorageUsageLedgerDto Usage { get; set; } = new();

    public bool IsReplay { get; set; }

    /// <summary>
    /// Nullable here, whereas the job and resource-count reconciliation responses use a
    /// non-nullable Guid.
    /// </summary>
    public Guid? AuditEventId { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationMonthlyJobUsageLedgerDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public DateTime PeriodStartUtc { get; set; }

    public long AcceptedJobCount { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long UsageVersion { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class ReconcileOrganizationMonthlyJobUsageRequest
{
    /// <summary>
    /// The only selector in this request; it carries no job count of its own.
    /// </summary>
    public DateTime PeriodStartUtc { get; set; }

    public long ExpectedUsageConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class OrganizationMonthlyJobUsageReconciliationResponse
{
    public OrganizationMonthlyJobUsageLedgerDto Usage { get; set; } = new();

    public bool IsReplay { get; set; }

    public Guid AuditEventId { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationResourceCountUsageLedgerDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public long CurrentClusterCount { get; set; }

    public long CurrentLocationCount { get; set; }

    /// <summary>
    /// Active reservation counts sit beside the current counts for clusters and locations rather
    /// than being added into them.
    /// </summary>
    public long ActiveClusterReservationCount { get; set; }

    public long ActiveLocationReservationCount { get; set; }

    public DateTime? LastReconciledAtUtc { get; set; }

    /// <summary>
    /// Held as a nullable string, while the requests send CorrelationId as a Guid.
    /// </summary>
    public string? LastReconciliationCorrelation { get; set; }

    public DateTime? InventoryCapturedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long UsageVersion { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class ReconcileOrganizationResourceCountUsageRequest
{
    public DateTime InventoryCapturedAtUtc { get; set; }

    public long ExpectedUsageConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class OrganizationResourceCountUsageReconciliationResponse
{
    public OrganizationResourceCountUsageLedgerDto Usage { get; set; } = new();

    public bool IsReplay { get; set; }

    public Guid AuditEventId { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationLifetimeJobUsageLedgerDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    /// <summary>
    /// The baseline count and its source and capture time are stored apart from AcceptedJobCount.
    /// </summary>
    public long BaselineAcceptedJobCount { get; set; }

    public string BaselineSource { get; set; } = string.Empty;

    public DateTime BaselineCapturedAtUtc { get; set; }

    public long AcceptedJobCount { get; set; }

    public DateTime? LastReconciledAtUtc { get; set; }

    public string? LastReconciliationCorrelation { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public long UsageVersion { get; set; }

    public long ConcurrencyVersion { get; set; }
}

/// <summary>
/// Carries no period, counts or capture time, only the concurrency, correlation and idempotency
/// fields.
/// </summary>
public sealed class ReconcileOrganizationLifetimeJobUsageRequest
{
    public long ExpectedUsageConcurrencyVersion { get; set; }

    public Guid? CorrelationId { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class OrganizationLifetimeJobUsageReconciliationResponse
{
    public OrganizationLifetimeJobUsageLedgerDto Usage { get; set; } = new();

    public bool IsReplay { get; set; }

    public Guid AuditEventId { get; set; }

    public Guid CorrelationId { get; set; }
}
