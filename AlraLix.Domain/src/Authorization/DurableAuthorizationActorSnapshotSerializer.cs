/*
 * Converts durable authorization actor snapshots to canonical JSON and back, and rejects snapshots
 * that break the schema or do not fit their credential kind. Serialize and Deserialize both pass
 * the snapshot through Normalize and then Validate. As a result, snapshots whose scope IDs or
 * capability maximums differ only in order or key padding produce identical JSON. Canonicalize and
 * AreEquivalent build on that round trip, so stored JSON is compared by content rather than raw
 * text. Validate first checks the rules every kind shares, then hands off to the predicate for the
 * snapshot's credential kind.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Domain.Authorization;

public static partial class DurableAuthorizationActorSnapshotSerializer
{
    public const int CurrentSchemaVersion = 1;
    public const string ExternalLinkBoundedPolicyKey = "external-share-link-exact-membership";
    /// <summary>
    /// Web defaults use camelCase names and case-insensitive property matching; both directions
    /// share this one instance, so written JSON reads back the same way.
    /// </summary>
    private static readonly System.Text.Json.JsonSerializerOptions JsonOptions = new(System.Text.Json.JsonSerializerDefaults.Web);

    public static string Serialize(DurableAuthorizationActorSnapshot snapshot)
    {
        ArgumentNullException.ThrowIfNull(snapshot);
        // Normalization comes before validation, so length and duplicate checks see trimmed keys:
        // "Read" and "Read " both become "Read" and are then rejected as duplicates.
        var normalized = Normalize(snapshot);
        Validate(normalized);
        return System.Text.Json.JsonSerializer.Serialize(normalized, JsonOptions);
    }

    public static DurableAuthorizationActorSnapshot Deserialize(string snapshotJson)
    {
        if (string.IsNullOrWhiteSpace(snapshotJson))
        {
            throw new ArgumentException("Durable authorization actor snapshot JSON is required.", nameof(snapshotJson));
        }
        DurableAuthorizationActorSnapshot snapshot;
        try
        {
            // The JSON literal null deserializes to null; turning it into a JsonException sends it
            // through the same ArgumentException path as malformed JSON.
            snapshot = System.Text.Json.JsonSerializer.Deserialize<DurableAuthorizationActorSnapshot>(
                snapshotJson, JsonOptions) ?? throw new System.Text.Json.JsonException("The durable authorization actor snapshot is null.");
        }
        catch (System.Text.Json.JsonException exception)
        {
            throw new ArgumentException("Durable authorization actor snapshot JSON is invalid.", nameof(snapshotJson), exception);
        }
        var normalized = Normalize(snapshot);
        Validate(normalized);
        return normalized;
    }

    /// <summary>
    /// Invalid input throws ArgumentException rather than returning text; valid input yields sorted
    /// collections and trimmed keys.
    /// </summary>
    public static string Canonicalize(string snapshotJson) => Serialize(Deserialize(snapshotJson));

    public static bool AreEquivalent(string? leftSnapshotJson, string? rightSnapshotJson)
    {
        if (leftSnapshotJson is null || rightSnapshotJson is null)
        {
            // Two nulls count as equivalent, and one null against any string does not; when both
            // are present, invalid JSON on either side throws instead of returning false.
            return leftSnapshotJson is null && rightSnapshotJson is null;
        }
        return string.Equals(Canonicalize(leftSnapshotJson), Canonicalize(rightSnapshotJson), StringComparison.Ordinal);
    }

    public static void Validate(DurableAuthorizationActorSnapshot snapshot)
    {
        ArgumentNullException.ThrowIfNull(snapshot);
        // Validate is public and may receive unnormalized snapshots, so null collections are
        // checked here too. A null UserId, CredentialId or link snapshot ID passes, because
        // presence is decided per kind below. A null ValidUntilUtc passes; only a value whose Kind
        // is not Utc fails. A null BoundedPolicyKey makes the length comparison false and passes.
        if (snapshot.SchemaVersion != CurrentSchemaVersion
            || !Enum.IsDefined(snapshot.CredentialKind)
            || snapshot.OrganizationScopeIds is null
            || snapshot.CapabilityMaximums is null
            || snapshot.UserId == Guid.Empty
            || snapshot.CredentialId == Guid.Empty
            || snapshot.ExternalLinkAuthorizationSnapshotId == Guid.Empty
            || snapshot.ValidUntilUtc is { Kind: not DateTimeKind.Utc }
            || snapshot.OrganizationScopeIds.Any(id => id == Guid.Empty)
            || snapshot.OrganizationScopeIds.Distinct().Count() != snapshot.OrganizationScopeIds.Count
            || snapshot.CapabilityMaximums.Any(item => string.IsNullOrWhiteSpace(item.CapabilityKey)
                || item.CapabilityKey.Length > 160
                || !Enum.IsDefined(item.MaximumValue)
                || item.MaximumValue == PermissionAssignmentValue.None)
            || snapshot.CapabilityMaximums.Select(item => item.CapabilityKey).Distinct(StringComparer.Ordinal).Count() != snapshot.CapabilityMaximums.Count
            || snapshot.BoundedPolicyKey?.Length > 160)
        {
            throw new ArgumentException("Durable authorization actor snapshot is invalid.", nameof(snapshot));
        }
        // Each credential kind maps to one predicate that fixes which identity fields must be
        // present or absent.
        var valid = snapshot.CredentialKind switch
        {
            PermissionActorCredentialKind.UserSession
            or PermissionActorCredentialKind.PlatformAdministrator => HasUserWithoutCredentialCeiling(snapshot),
            PermissionActorCredentialKind.PersonalAccessToken => HasPatIdentityAndCeiling(snapshot),
            PermissionActorCredentialKind.System
            or PermissionActorCredentialKind.Migration => HasBoundedServiceIdentity(snapshot),
            PermissionActorCredentialKind.ExternalLink => HasExternalLinkIdentity(snapshot),
            _ => false,
        };
        if (!valid)
        {
            throw new ArgumentException("Durable authorization actor snapshot fields do not match the credential kind.", nameof(snapshot));
        }
    }

    /// <summary>
    /// The collection shape is checked first so the Trim and sort calls below cannot hit a null.
    /// The result is a copy made with `with` that holds new sorted collections. ThenBy only matters
    /// for equal keys, which Validate later rejects. A whitespace-only BoundedPolicyKey trims to an
    /// empty string, not null.
    /// </summary>
    private static DurableAuthorizationActorSnapshot Normalize(DurableAuthorizationActorSnapshot snapshot)
    {
        if (!HasValidCollectionShape(snapshot))
        {
            throw new ArgumentException("Durable authorization actor snapshot collections are invalid.", nameof(snapshot));
        }
        return snapshot with
        {
            OrganizationScopeIds = [.. snapshot.OrganizationScopeIds.OrderBy(id => id)],
            CapabilityMaximums = [.. snapshot.CapabilityMaximums
                .Select(item => item with { CapabilityKey = item.CapabilityKey.Trim() })
                .OrderBy(item => item.CapabilityKey, StringComparer.Ordinal)
                .ThenBy(item => item.MaximumValue)],
            BoundedPolicyKey = snapshot.BoundedPolicyKey?.Trim()
        };
    }

    private static bool HasValidCollectionShape(DurableAuthorizationActorSnapshot snapshot) =>
        snapshot.OrganizationScopeIds is not null
        && snapshot.CapabilityMaximums is not null
        && snapshot.CapabilityMaximums.All(item => item is not null && item.CapabilityKey is not null);

    /// <summary>
    /// Session and platform-administrator actors carry only a user: no credential, scopes,
    /// capability ceiling, policy key or link snapshot.
    /// </summary>
    private static bool HasUserWithoutCredentialCeiling(DurableAuthorizationActorSnapshot snapshot) =>
        snapshot.UserId is not null
        && snapshot.CredentialId is null
        && snapshot.OrganizationScopeIds.Count == 0
        && snapshot.CapabilityMaximums.Count == 0
        && snapshot.BoundedPolicyKey is null
        && snapshot.ExternalLinkAuthorizationSnapshotId is null;

    /// <summary>
    /// A personal access token needs both a user and a credential; its scopes and capability
    /// maximums may be empty or filled.
    /// </summary>
    private static bool HasPatIdentityAndCeiling(DurableAuthorizationActorSnapshot snapshot) =>
        snapshot.UserId is not null
        && snapshot.CredentialId is not null
        && snapshot.BoundedPolicyKey is null
        && snapshot.ExternalLinkAuthorizationSnapshotId is null;

    /// <summary>
    /// Service actors have no user but need a credential and a non-blank policy key; scopes are
    /// allowed, but capability maximums must be empty.
    /// </summary>
    private static bool HasBoundedServiceIdentity(DurableAuthorizationActorSnapshot snapshot) =>
        snapshot.UserId is null
        && snapshot.CredentialId is not null
        && !string.IsNullOrWhiteSpace(snapshot.BoundedPolicyKey)
        && snapshot.CapabilityMaximums.Count == 0
        && snapshot.ExternalLinkAuthorizationSnapshotId is null;

    /// <summary>
    /// An external share link acts without a user: its link credential and its authorization
    /// snapshot are recorded, and it is bounded by the external-link policy.
    /// </summary>
    private static bool HasExternalLinkIdentity(DurableAuthorizationActorSnapshot snapshot) =>
        snapshot.UserId is null
        && snapshot.CredentialId is not null
        && string.Equals(snapshot.BoundedPolicyKey, ExternalLinkBoundedPolicyKey, StringComparison.Ordinal)
        && snapshot.ExternalLinkAuthorizationSnapshotId is not null;
}
