/*
 * Stores organization entitlement pins, transitions between entitlement versions, and the default
 * version used when an organization is created. Transitions can be found by id, as pending per
 * organization, by idempotency key, by target version, or as due. They are applied through a
 * compare-exchange call that takes an expected transition concurrency version. Due expiries are
 * listed as candidates and materialized together with an audit event and an outbox entry.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationEntitlementPolicyRepository
{
    /// <summary>
    /// Takes no arguments, so the summaries are not scoped to one organization.
    /// </summary>
    Task<IReadOnlyList<OrganizationEntitlementAssignmentSummary>>
        ListCurrentAssignmentsAsync(CancellationToken cancellationToken = default);
    Task<OrganizationEntitlementPin?> GetCurrentPinAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);
    Task AddCurrentPinAsync(
        OrganizationEntitlementPin pin,
        CancellationToken cancellationToken = default);
    Task<OrganizationEntitlementTransition?> GetPendingTransitionAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);
    Task<OrganizationEntitlementTransition?> GetTransitionAsync(
        Guid transitionId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The idempotency key is scoped by organization id, so the same key under two organizations
    /// means two separate lookups.
    /// </summary>
    Task<OrganizationEntitlementTransition?> GetTransitionByIdempotencyKeyAsync(
        Guid organizationId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Keyed by the entitlement version that pending transitions target, not by organization.
    /// </summary>
    Task<IReadOnlyList<OrganizationEntitlementTransition>>
        ListPendingTransitionsTargetingVersionAsync(
            Guid entitlementVersionId,
            CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a due time and a batch limit. ListDueUnmaterializedExpiriesAsync has the same shape.
    /// </summary>
    Task<IReadOnlyList<OrganizationEntitlementTransition>>
        ListDueTransitionsAsync(
            DateTime dueAtUtc,
            int limit,
            CancellationToken cancellationToken = default);
    /// <summary>
    /// The candidate type returned here is the input type of TryMaterializeExpiryAsync.
    /// </summary>
    Task<IReadOnlyList<OrganizationEntitlementExpiryCandidate>>
        ListDueUnmaterializedExpiriesAsync(
            DateTime dueAtUtc,
            int limit,
            CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes an audit event and an outbox entry alongside the candidate, and returns a result
    /// object instead of a bool.
    /// </summary>
    Task<OrganizationEntitlementExpiryMaterializationResult> TryMaterializeExpiryAsync(
        OrganizationEntitlementExpiryCandidate candidate,
        DateTime recordedAtUtc,
        PermissionAuditEvent auditEvent,
        PermissionChangeOutbox outboxEntry,
        CancellationToken cancellationToken = default);
    Task AddTransitionAsync(
        OrganizationEntitlementTransition transition,
        CancellationToken cancellationToken = default);
    Task UpdateTransitionAsync(
        OrganizationEntitlementTransition transition,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the transition id, the transition concurrency version the caller expects, and the
    /// execution time, and returns a compare-exchange result type.
    /// </summary>
    Task<EntitlementTransitionCompareExchangeResult> ApplyTransitionCompareExchangeAsync(
        Guid transitionId,
        long expectedTransitionConcurrencyVersion,
        DateTime executedAtUtc,
        CancellationToken cancellationToken = default);
    Task<DefaultOrganizationEntitlementVersion?> GetCreationDefaultAsync(
        CancellationToken cancellationToken = default);
    /// <summary>
    /// expectedConcurrencyVersion is nullable, so a replacement can be requested without an
    /// expected version.
    /// </summary>
    Task ReplaceCreationDefaultAsync(
        DefaultOrganizationEntitlementVersion creationDefault,
        long? expectedConcurrencyVersion,
        CancellationToken cancellationToken = default);
}
