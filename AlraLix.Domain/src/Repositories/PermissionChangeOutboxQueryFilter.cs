/*
 * Filter for permission change outbox queries; each criterion defaults to null, so callers pass
 * only the ones they need.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

public sealed record PermissionChangeOutboxQueryFilter(
    Guid? OrganizationId = null,
    IReadOnlyCollection<PermissionChangeOutboxStatus>? Statuses = null,
    Guid? CorrelationId = null,
    string? EventType = null);
