/*
 * Records an actor's authorization state in a versioned form: user, credential kind and id,
 * organizations in scope, per-capability maximum values, and an optional expiry, policy key and
 * link snapshot id.
 */
namespace AlraLix.Domain.Authorization;

public sealed record DurableAuthorizationCapabilityMaximum(
    string CapabilityKey,
    PermissionAssignmentValue MaximumValue);

public sealed record DurableAuthorizationActorSnapshot(
    int SchemaVersion,
    Guid? UserId,
    PermissionActorCredentialKind CredentialKind,
    Guid? CredentialId,
    IReadOnlyList<Guid> OrganizationScopeIds,
    IReadOnlyList<DurableAuthorizationCapabilityMaximum> CapabilityMaximums,
    DateTime? ValidUntilUtc,
    string? BoundedPolicyKey,
    Guid? ExternalLinkAuthorizationSnapshotId);
