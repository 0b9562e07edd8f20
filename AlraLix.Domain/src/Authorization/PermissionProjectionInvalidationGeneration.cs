/*
 * Immutable records carry permission-projection invalidation and convergence data, each scoped to
 * an organization and stamped with permission and policy versions.
 */
namespace AlraLix.Domain.Authorization;

/// <summary>
/// One write spans several surfaces and ties them to one outbox event delivery;
/// EntitlementVersionId may be null.
/// </summary>
public sealed record PermissionProjectionInvalidationWrite(
    Guid OrganizationId,
    Guid OutboxEventId,
    int DeliveryGeneration,
    Guid CorrelationId,
    long PermissionVersion,
    long PolicyVersion,
    Guid? EntitlementVersionId,
    DateTime InvalidatedAtUtc,
    IReadOnlyCollection<PermissionProjectionSurface> Surfaces);

/// <summary>
/// Holds a per-surface Generation counter alongside the versions it was invalidated at.
/// </summary>
public sealed record PermissionProjectionInvalidationGeneration(
    Guid OrganizationId,
    PermissionProjectionSurface Surface,
    long Generation,
    long PermissionVersion,
    long PolicyVersion,
    DateTime InvalidatedAtUtc);

/// <summary>
/// Marks one surface as converged for an outbox delivery, keeping both the originating event time
/// and the convergence time.
/// </summary>
public sealed record PermissionProjectionConvergenceWrite(
    Guid OrganizationId,
    PermissionProjectionSurface Surface,
    Guid OutboxEventId,
    int DeliveryGeneration,
    Guid CorrelationId,
    long PermissionVersion,
    long PolicyVersion,
    DateTime OriginatingEventAtUtc,
    DateTime ConvergedAtUtc);
