/*
 * Builds, reads and finalizes the JSON payload of a permission-change event. Serialize normalizes
 * the affected lists and fills in defaults, then validates before writing. Deserialize parses and
 * runs the same validation. WithAuthorizationVersions round-trips an existing payload through
 * Deserialize, checks its identity and stamps the permission and policy versions. All three share
 * one options instance and one Validate, so every payload written or read passes the same checks.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraLix.Domain.Authorization;

public static class PermissionChangeEventPayloadSerializer
{
    public const int CurrentSchemaVersion = 1;

    /// <summary>
    /// Web defaults write camelCase names and read them case-insensitively; using them both ways
    /// lets names round-trip.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web);

    public static string Serialize(
        Guid organizationId,
        string changeKind,
        Guid correlationId,
        long? permissionVersion = null,
        long? policyVersion = null,
        Guid? entitlementVersionId = null,
        IEnumerable<PermissionChangeAffectedPrincipal>? affectedPrincipals = null,
        IEnumerable<PermissionChangeAffectedResource>? affectedResources = null,
        IEnumerable<PermissionChangeAffectedScope>? affectedScopes = null,
        PermissionChangeSafeInvalidationHints? invalidationHints = null,
        object? details = null)
    {
        // The lists are deduplicated and sorted, so the same affected set always yields the same
        // JSON. Missing hints default to invalidating everything. Missing details become an empty
        // object, which Validate requires.
        var payload = new PermissionChangeEventPayload(
            CurrentSchemaVersion,
            organizationId,
            changeKind,
            correlationId,
            permissionVersion,
            policyVersion,
            entitlementVersionId,
            NormalizePrincipals(affectedPrincipals),
            NormalizeResources(affectedResources),
            NormalizeScopes(affectedScopes),
            invalidationHints ?? new PermissionChangeSafeInvalidationHints(
                AllPrincipals: true,
                AllResources: true,
                PermissionDecisions: true,
                AuthorizedQueries: true,
                DerivedSurfaces: true),
            JsonSerializer.SerializeToElement(details ?? new { }, JsonOptions));

        // Validation runs before writing, so an empty organization or correlation ID, a negative
        // version or a non-object details value throws instead of producing JSON.
        Validate(payload);
        return JsonSerializer.Serialize(payload, JsonOptions);
    }

    public static PermissionChangeEventPayload Deserialize(string payloadJson)
    {
        if (string.IsNullOrWhiteSpace(payloadJson))
            throw new ArgumentException("Permission-change event payload JSON is required.", nameof(payloadJson));

        PermissionChangeEventPayload payload;
        try
        {
            // The literal JSON null deserializes to null. It is turned into a JsonException here,
            // so it is reported as invalid JSON like malformed input.
            payload = JsonSerializer.Deserialize<PermissionChangeEventPayload>(payloadJson, JsonOptions)
                ?? throw new JsonException("The permission-change event payload is null.");
        }
        catch (JsonException exception)
        {
            throw new ArgumentException("Permission-change event payload JSON is invalid.", nameof(payloadJson), exception);
        }

        Validate(payload);
        return payload;
    }

    public static string WithAuthorizationVersions(
        string payloadJson,
        Guid organizationId,
        string changeKind,
        Guid correlationId,
        long permissionVersion,
        long policyVersion)
    {
        // Deserialize also validates, so a payload that is already invalid is rejected before any
        // version is added.
        var payload = Deserialize(payloadJson);
        // ChangeKind is compared ordinally, so a difference only in letter case counts as a
        // mismatch.
        if (payload.OrganizationId != organizationId
            || !string.Equals(payload.ChangeKind, changeKind, StringComparison.Ordinal)
            || payload.CorrelationId != correlationId)
        {
            throw new ArgumentException("Permission-change event payload identity does not match its outbox row.", nameof(payloadJson));
        }

        var finalized = payload with
        {
            PermissionVersion = permissionVersion,
            PolicyVersion = policyVersion
        };
        // Revalidation rejects negative versions, for example a permissionVersion of -1.
        Validate(finalized);
        return JsonSerializer.Serialize(finalized, JsonOptions);
    }

    /// <summary>
    /// Ordinal ordering puts uppercase before lowercase, so kinds "User" and "group" sort as "User"
    /// then "group"; equal kinds then sort by Id.
    /// </summary>
    private static PermissionChangeAffectedPrincipal[] NormalizePrincipals(IEnumerable<PermissionChangeAffectedPrincipal>? principals)
        => (principals ?? [])
            .Distinct()
            .OrderBy(item => item.Kind, StringComparer.Ordinal)
            .ThenBy(item => item.Id)
            .ToArray();

    private static PermissionChangeAffectedResource[] NormalizeResources(IEnumerable<PermissionChangeAffectedResource>? resources)
        => (resources ?? [])
            .Distinct()
            .OrderBy(item => item.Kind, StringComparer.Ordinal)
            .ThenBy(item => item.Id)
            .ToArray();

    /// <summary>
    /// Scopes add DocumentPath as a last ordinal key, so scopes with the same kind and ID keep a
    /// stable order.
    /// </summary>
    private static PermissionChangeAffectedScope[] NormalizeScopes(IEnumerable<PermissionChangeAffectedScope>? scopes)
        => (scopes ?? [])
            .Distinct()
            .OrderBy(item => item.Kind, StringComparer.Ordinal)
            .ThenBy(item => item.Id)
            .ThenBy(item => item.DocumentPath, StringComparer.Ordinal)
            .ToArray();

    private static void Validate(PermissionChangeEventPayload payload)
    {
        // The nullable versions and EntitlementVersionId pass when null, because comparing null
        // with 0 or Guid.Empty is false. Details must be a JSON object, so an array, a primitive
        // or an absent property (an Undefined JsonElement) fails.
        if (payload.SchemaVersion != CurrentSchemaVersion
            || payload.OrganizationId == Guid.Empty
            || string.IsNullOrWhiteSpace(payload.ChangeKind)
            || payload.ChangeKind.Length > 160
            || payload.CorrelationId == Guid.Empty
            || payload.PermissionVersion < 0
            || payload.PolicyVersion < 0
            || payload.EntitlementVersionId == Guid.Empty
            || payload.AffectedPrincipals is null
            || payload.AffectedResources is null
            || payload.AffectedScopes is null
            || payload.InvalidationHints is null
            || payload.Details.ValueKind != JsonValueKind.Object
            || payload.AffectedPrincipals.Any(item => InvalidHint(item.Kind, item.Id))
            || payload.AffectedResources.Any(item => InvalidHint(item.Kind, item.Id))
            || payload.AffectedScopes.Any(item => InvalidHint(item.Kind, item.Id) || (item.DocumentPath?.Length ?? 0) > 2048))
        {
            throw new ArgumentException("Permission-change event payload is invalid.", nameof(payload));
        }
    }

    private static bool InvalidHint(string kind, Guid id)
        => string.IsNullOrWhiteSpace(kind) || kind.Length > 100 || id == Guid.Empty;
}
