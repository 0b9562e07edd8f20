/*
 * Immutable result pairing an expiry outcome kind with the pin, organization, expiry time and both
 * version counters, while the audit and correlation ids may be null.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public sealed record OrganizationEntitlementExpiryMaterializationResult(
    OrganizationEntitlementExpiryMaterializationResultKind Result,
    Guid PinId,
    Guid OrganizationId,
    DateTime ValidUntilUtc,
    long PermissionVersion,
    long PolicyVersion,
    Guid? AuditEventId,
    Guid? CorrelationId);
