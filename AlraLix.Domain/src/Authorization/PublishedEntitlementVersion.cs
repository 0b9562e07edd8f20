/*
 * Holds one immutable published version of an entitlement definition: non-empty IDs, a positive
 * version number, a UTC timestamp and its frozen policy.
 */
using System;

namespace AlraLix.Domain.Authorization;

/// <summary>
/// A frozen policy version.
/// </summary>
public sealed class PublishedEntitlementVersion
{
    public PublishedEntitlementVersion(
        Guid id,
        Guid definitionId,
        int versionNumber,
        DateTime publishedAtUtc,
        PublishedEntitlementVersionPolicy policy)
    {
        if (id == Guid.Empty || definitionId == Guid.Empty)
        {
            throw new ArgumentException(
                "Published entitlement version and definition IDs are required.");
        }

        // Version numbers start at 1; zero and negative values throw.
        if (versionNumber <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(versionNumber));
        }

        Id = id;
        DefinitionId = definitionId;
        VersionNumber = versionNumber;
        // Local or Unspecified times are rejected rather than converted, so callers must create
        // the timestamp as UTC; throwing here discards the partly assigned instance.
        if (publishedAtUtc.Kind != DateTimeKind.Utc)
        {
            throw new ArgumentException(
                "Publication timestamp must be UTC.",
                nameof(publishedAtUtc));
        }

        PublishedAtUtc = publishedAtUtc;
        Policy = policy ?? throw new ArgumentNullException(nameof(policy));
    }

    public Guid Id { get; }

    public Guid DefinitionId { get; }

    public int VersionNumber { get; }

    public DateTime PublishedAtUtc { get; }

    public PublishedEntitlementVersionPolicy Policy { get; }
}
