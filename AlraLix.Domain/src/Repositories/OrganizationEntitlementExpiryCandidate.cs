/*
 * Immutable record of one organization's entitlement pin with its ids, UTC validity end and the
 * pin's concurrency version.
 */
namespace AlraLix.Domain.Repositories;

public sealed record OrganizationEntitlementExpiryCandidate(
    Guid PinId,
    Guid OrganizationId,
    Guid EntitlementVersionId,
    DateTime ValidUntilUtc,
    long PinConcurrencyVersion);
