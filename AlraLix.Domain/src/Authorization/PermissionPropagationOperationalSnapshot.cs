/*
 * Immutable records make up a read-only picture of permission-change propagation: outbox counts
 * per status, retry and oldest-unpublished figures, per-surface projection backlog, and events
 * still missing projection surfaces.
 */
namespace AlraLix.Domain.Authorization;

/// <summary>
/// Each candidate pairs a stored event's identity, delivery generation, payload and versions with
/// the projection surfaces it lacks.
/// </summary>
public sealed record PermissionProjectionRecoveryCandidate(
    Guid EventId,
    int DeliveryGeneration,
    string EventType,
    DateTime CreatedAtUtc,
    string PayloadJson,
    Guid OrganizationId,
    Guid CorrelationId,
    long PermissionVersion,
    long PolicyVersion,
    IReadOnlyCollection<PermissionProjectionSurface> MissingSurfaces);

public sealed record PermissionChangeOutboxStatusCount(
    PermissionChangeOutboxStatus Status,
    long Count);

public sealed record PermissionProjectionStaleness(
    PermissionProjectionSurface Surface,
    long PendingCount,
    DateTime? OldestCreatedAtUtc);

public sealed record PermissionPropagationOperationalSnapshot(
    IReadOnlyList<PermissionChangeOutboxStatusCount> OutboxStatuses,
    long ScheduledRetryCount,
    DateTime? OldestUnpublishedCreatedAtUtc,
    IReadOnlyList<PermissionProjectionStaleness> ProjectionStaleness);
