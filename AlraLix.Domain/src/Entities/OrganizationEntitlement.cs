/*
 * Links organizations to published entitlement versions. A pin records which version an
 * organization holds, along with its validity window, suspension details and the fields written
 * when an expiry is audited. A transition records a requested change against an expected source
 * pin, that pin's ConcurrencyVersion and a policy version, plus the target version and effective
 * time, under an idempotency key. A single row with a fixed id names the default entitlement
 * version.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationEntitlementPin
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid EntitlementVersionId { get; set; }
    /// <summary>
    /// Defaults to true, so a newly constructed pin counts as current unless the creator clears it.
    /// </summary>
    public bool IsCurrent { get; set; } = true;
    public OrganizationEntitlementPinSource Source { get; set; }
    public DateTime? ValidFromUtc { get; set; }
    public DateTime? ValidUntilUtc { get; set; }
    public DateTime? SuspendedAtUtc { get; set; }
    public Guid? SuspendedByUserId { get; set; }
    public string? SuspensionReason { get; set; }
    public DateTime? ExpiryAuditValidUntilUtc { get; set; }
    public DateTime? ExpiryAuditRecordedAtUtc { get; set; }
    public Guid? ExpiryAuditEventId { get; set; }
    public Guid? ExpiryAuditCorrelationId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization Organization { get; set; } = null!;
    public EntitlementVersion EntitlementVersion { get; set; } = null!;
}

/// <summary>Durable preview/confirm idempotency and replay provenance.</summary>
public class OrganizationEntitlementTransition
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public OrganizationEntitlementTransitionKind Kind { get; set; }
    public OrganizationEntitlementTransitionStatus Status { get; set; }
    /// <summary>
    /// These three values record the source state the transition was requested against: which pin,
    /// its ConcurrencyVersion and a policy version.
    /// </summary>
    public Guid ExpectedSourcePinId { get; set; }
    public long ExpectedSourcePinVersion { get; set; }
    public long ExpectedSourcePolicyVersion { get; set; }
    public Guid TargetEntitlementVersionId { get; set; }
    public DateTime EffectiveAtUtc { get; set; }
    public DateTime? TargetValidFromUtc { get; set; }
    public DateTime? TargetValidUntilUtc { get; set; }
    /// <summary>
    /// Nullable, so it has three states: null, true or false.
    /// </summary>
    public bool? TargetSuspended { get; set; }
    public Guid PreviewCorrelationId { get; set; }
    public Guid ActorUserId { get; set; }
    /// <summary>
    /// Defaults to an empty string, so the creator must set a real key.
    /// </summary>
    public string IdempotencyKey { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public string? TerminalReason { get; set; }
    public long ConcurrencyVersion { get; set; }
    public Organization Organization { get; set; } = null!;
    public OrganizationEntitlementPin ExpectedSourcePin { get; set; } = null!;
    public EntitlementVersion TargetEntitlementVersion { get; set; } = null!;
}

/// <summary>Singleton semantic default.</summary>
public class DefaultOrganizationEntitlementVersion
{
    /// <summary>
    /// Id defaults to this constant, so every instance created without setting Id uses the same key
    /// of 1.
    /// </summary>
    public const int SingletonId = 1;
    public int Id { get; set; } = SingletonId;
    public Guid EntitlementVersionId { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }
    public EntitlementVersion EntitlementVersion { get; set; } = null!;
}
