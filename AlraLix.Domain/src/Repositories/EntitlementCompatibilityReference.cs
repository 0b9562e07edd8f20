/*
 * Immutable record tying an entitlement version to a policy catalog snapshot's identity, schema
 * version, SHA-256 and JSON; the organization id may be null.
 */
namespace AlraLix.Domain.Repositories;

public sealed record EntitlementCompatibilityReference(
    EntitlementCompatibilityReferenceKind Kind,
    Guid? OrganizationId,
    Guid EntitlementVersionId,
    Guid PolicyCatalogSnapshotId,
    string PolicyCatalogIdentity,
    int PolicyCatalogSchemaVersion,
    string PolicyCatalogSha256,
    string PolicyCatalogSnapshotJson);
