/*
 * Holds two small records for selecting organization entitlement pins. Each constructor validates
 * its input and exposes only get-only properties: a version reference rejects an empty ID, and a
 * pin selection needs a non-empty organization ID plus a version reference.
 */
namespace AlraLix.Domain.Entitlements;

/// <summary>Exact immutable version requested by an active organization entitlement pin.</summary>
public sealed record ExactPublishedEntitlementVersionReference
{
    public ExactPublishedEntitlementVersionReference(Guid versionId)
    {
        // Empty is the only value rejected here; this record does not check whether the ID refers
        // to a published version.
        if (versionId == Guid.Empty)
        {
            throw new ArgumentException("Published entitlement version ID is required.", nameof(versionId));
        }

        VersionId = versionId;
    }

    public Guid VersionId { get; }
}

/// <summary>Administrative input for selecting the current set of immutable organization pins.</summary>
public sealed record OrganizationEntitlementPinSelection
{
    public OrganizationEntitlementPinSelection(Guid organizationId, ExactPublishedEntitlementVersionReference version)
    {
        if (organizationId == Guid.Empty)
        {
            throw new ArgumentException("Organization ID is required.", nameof(organizationId));
        }

        OrganizationId = organizationId;
        // A null reference throws ArgumentNullException, unlike the empty organization ID above,
        // which throws ArgumentException.
        Version = version ?? throw new ArgumentNullException(nameof(version));
    }

    public Guid OrganizationId { get; }

    public ExactPublishedEntitlementVersionReference Version { get; }
}
