using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Core saga write. Repositories lock the version row, require the expected state version and append audit/outbox/idempotency records in the same transaction.
/// </summary>
public sealed record PermissionChangeTransaction(
    Guid OrganizationId,
    OrganizationAuthorizationVersionKind VersionKind,
    long ExpectedAuthorizationStateConcurrencyVersion,
    PermissionAuditEvent AuditEvent,
    PermissionChangeOutbox OutboxEntry,
    PermissionMutationIdempotencyRecord? IdempotencyRecord = null);
