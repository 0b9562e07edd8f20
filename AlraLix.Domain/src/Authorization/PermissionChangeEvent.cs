/*
 * Immutable records that together describe a permission change event: the payload carries
 * organization, change kind, correlation id, optional version markers, affected principals,
 * resources and scopes, invalidation hints and raw JSON details, all with record value equality.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace AlraLix.Domain.Authorization;

public sealed record PermissionChangeAffectedPrincipal(string Kind, Guid Id);
public sealed record PermissionChangeAffectedResource(string Kind, Guid Id);
/// <summary>
/// DocumentPath is optional and stays null unless a caller supplies it.
/// </summary>
public sealed record PermissionChangeAffectedScope(string Kind, Guid Id, string? DocumentPath = null);

/// <summary>
/// Callers must give both All flags, while the other three flags default to true when omitted.
/// </summary>
public sealed record PermissionChangeSafeInvalidationHints(
    bool AllPrincipals,
    bool AllResources,
    bool PermissionDecisions = true,
    bool AuthorizedQueries = true,
    bool DerivedSurfaces = true);

/// <summary>
/// Versioned payload for permission change events.
/// </summary>
public sealed record PermissionChangeEventPayload(
    int SchemaVersion,
    Guid OrganizationId,
    string ChangeKind,
    Guid CorrelationId,
    long? PermissionVersion,
    long? PolicyVersion,
    Guid? EntitlementVersionId,
    IReadOnlyList<PermissionChangeAffectedPrincipal> AffectedPrincipals,
    IReadOnlyList<PermissionChangeAffectedResource> AffectedResources,
    IReadOnlyList<PermissionChangeAffectedScope> AffectedScopes,
    PermissionChangeSafeInvalidationHints InvalidationHints,
    JsonElement Details);
