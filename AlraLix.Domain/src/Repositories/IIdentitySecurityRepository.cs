using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Durable representation of an invitation email that has been claimed by one
/// background worker but not yet finally decided. The worker sends only the
/// opaque decrypted body and must always consume the lease with one of this
/// interface's explicit outcomes.
/// </summary>
public sealed record ClaimedOrgInvitationEmailDelivery(
    Guid OutboxId,
    Guid LeaseId,
    Guid OrganizationId,
    Guid InvitationId,
    int DeliveryGeneration,
    int AttemptNumber,
    int MaxAttempts,
    string EncryptionKeyId,
    string EncryptedPayload,
    DateTime CreatedAtUtc);

/// <summary>
/// Composite identity for the permission-assignment read model. The intended
/// remote surface is organization plus a durable assignment value, never a
/// browser-selected child-table identity.
/// </summary>
public sealed record PermissionAssignmentKey(
    Guid OrganizationId,
    PermissionPrincipalType PrincipalType,
    Guid PrincipalId,
    string CapabilityKey,
    PermissionAssignmentScopeType ScopeType,
    Guid ScopeId,
    string DocumentPath);

/// <summary>
/// Principal half of an assignment key: the principal type and the id are kept together because the
/// same id value under a different type names a different principal.
/// </summary>
public sealed record PermissionAssignmentPrincipalKey(
    PermissionPrincipalType PrincipalType,
    Guid PrincipalId);

/// <summary>
/// Scope half of an assignment key. Unlike the scope context it carries no parent cluster, so it
/// identifies a scope without the facts needed to check the cluster chain.
/// </summary>
public sealed record PermissionAssignmentScopeKey(
    PermissionAssignmentScopeType ScopeType,
    Guid ScopeId);

/// <summary>
/// Scope facts known to the caller after resolving or treating its submitted
/// value as an untrusted hint. Scopes that sit below a cluster also supply the
/// parent cluster so authorization can check the ordered chain.
/// </summary>
public sealed record PermissionAssignmentScopeContext(
    PermissionAssignmentScopeType ScopeType,
    Guid ScopeId,
    Guid? ParentClusterId);
