/*
 * Defines the filter set for querying an organization's permission audit trail, the shape of one
 * returned audit event, and a page of events with a cursor. Every filter is nullable, so an unset
 * filter stays null instead of taking a default. The event DTO repeats most of the same fields. In
 * the event, the actor source, credential kind, action, target type, result and correlation id are
 * non-nullable.
 */
using System.Text.Json;

namespace AlraLix.Contracts.Permissions;

public sealed class PermissionAuditQueryParameters
{
    /// <summary>
    /// The range bounds are DateTimeOffset, while PermissionAuditEventDto.OccurredAtUtc is a
    /// DateTime.
    /// </summary>
    public DateTimeOffset? FromUtc { get; set; }

    public DateTimeOffset? ToUtc { get; set; }

    public PermissionAuditActorSourceDto? ActorSource { get; set; }

    public Guid? ActorUserId { get; set; }

    public PermissionAuditActorCredentialKindDto? ActorCredentialKind { get; set; }

    public Guid? ActorCredentialId { get; set; }

    public Guid? PersonalAccessTokenId { get; set; }

    public string? TargetType { get; set; }

    public Guid? TargetId { get; set; }

    public string? CapabilityKey { get; set; }

    public Guid? EntitlementDefinitionId { get; set; }

    public string? EntitlementDefinitionKey { get; set; }

    public Guid? EntitlementVersionId { get; set; }

    public string? PolicyDescriptorKey { get; set; }

    public PermissionAssignmentScopeTypeDto? ScopeType { get; set; }

    public Guid? ScopeId { get; set; }

    public string? DocumentPath { get; set; }

    public Guid? ProvenanceId { get; set; }

    public string? Action { get; set; }

    public PermissionAuditResultDto? Result { get; set; }

    public Guid? CorrelationId { get; set; }

    public long? PermissionVersion { get; set; }

    public long? PolicyVersion { get; set; }

    /// <summary>
    /// An opaque string cursor with the same type as PermissionAuditPageResponse.NextCursor. Limit
    /// beside it has no default or bound in this type.
    /// </summary>
    public string? After { get; set; }

    public int? Limit { get; set; }
}

public sealed class PermissionAuditEventDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public DateTime OccurredAtUtc { get; set; }

    public PermissionAuditActorSourceDto ActorSource { get; set; }

    public PermissionAuditActorCredentialKindDto ActorCredentialKind { get; set; }

    public Guid? ActorUserId { get; set; }

    public Guid? ActorCredentialId { get; set; }

    public string Action { get; set; } = string.Empty;

    public string TargetType { get; set; } = string.Empty;

    public Guid? TargetId { get; set; }

    public string? CapabilityKey { get; set; }

    public Guid? EntitlementDefinitionId { get; set; }

    public string? EntitlementDefinitionKey { get; set; }

    public Guid? EntitlementVersionId { get; set; }

    public string? PolicyDescriptorKey { get; set; }

    public PermissionAssignmentScopeTypeDto? ScopeType { get; set; }

    public Guid? ScopeId { get; set; }

    public string? DocumentPath { get; set; }

    public PermissionAuditResultDto Result { get; set; }

    public Guid CorrelationId { get; set; }

    public string? Reason { get; set; }

    /// <summary>
    /// Before and After hold raw JSON values, so this type fixes no schema for the recorded states.
    /// </summary>
    public JsonElement? Before { get; set; }

    public JsonElement? After { get; set; }

    public long? PermissionVersion { get; set; }

    public long? PolicyVersion { get; set; }
}

public sealed class PermissionAuditPageResponse
{
    public List<PermissionAuditEventDto> Items { get; set; } = new();

    /// <summary>
    /// Nullable, so a page with no cursor value leaves it null.
    /// </summary>
    public string? NextCursor { get; set; }
}
