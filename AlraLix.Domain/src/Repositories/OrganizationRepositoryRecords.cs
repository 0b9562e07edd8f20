/*
 * Immutable positional records holding a worker storage reservation binding and the entities that
 * make up a newly created organization.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public sealed record WorkerStorageReservationBinding(string MountKey, string WorkspaceRootPath, long ConfigurationVersion);

/// <summary>
/// Bundles a new organization with its protected owner, membership shell, entitlement pin, billing
/// activation, authorization state, audit event and outbox entry.
/// </summary>
public sealed record OrganizationCreationAggregate(
    Organization Organization,
    OrganizationOwner ProtectedOwner,
    OrgMembership OwnerMembershipShell,
    OrganizationEntitlementPin EntitlementPin,
    OrganizationBillingActivation BillingActivation,
    OrganizationAuthorizationState AuthorizationState,
    PermissionAuditEvent AuditEvent,
    PermissionChangeOutbox OutboxEntry);
