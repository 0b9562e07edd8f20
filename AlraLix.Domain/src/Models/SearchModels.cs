/*
 * Two data shapes for search: a document holding an asset's text fields plus its ownership,
 * location and version metadata, and a task payload naming an action with optional targets and
 * versions.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// Id is a string kept apart from AssetId, and Kind says which sort of asset the record describes.
/// </summary>
public sealed class SearchAssetDocument
{
    public string Id { get; init; } = string.Empty;
    public SearchResultKind Kind { get; init; }
    public Guid AssetId { get; init; }
    public OwnerType OwnerType { get; init; }
    public Guid OwnerId { get; init; }
    public Guid? OrganizationId { get; init; }
    public Guid? SpatialClusterId { get; init; }
    public Guid? SpatialLocationId { get; init; }
    public SearchDocumentLibraryKind? DocumentLibraryKind { get; init; }
    public string? DocumentPath { get; init; }
    /// <summary>
    /// The schema version is a required int, while the permission, policy, entitlement and
    /// generation values below are nullable, so a document can carry the schema number without
    /// them.
    /// </summary>
    public int AuthorizationMetadataSchemaVersion { get; init; }
    public long? PermissionVersion { get; init; }
    public long? PolicyVersion { get; init; }
    public Guid? EntitlementVersionId { get; init; }
    public long? SearchProjectionGeneration { get; init; }
    /// <summary>
    /// ResourceRevision and Title default to empty strings; the text fields after them may be null.
    /// </summary>
    public string ResourceRevision { get; init; } = string.Empty;
    public string Title { get; init; } = string.Empty;
    public string? Subtitle { get; init; }
    public string? Body { get; init; }
    public string? FileName { get; init; }
    public string? ObjectKey { get; init; }
    public string? DocumentType { get; init; }
    public string? Bucket { get; init; }
    public Guid? CreatedByUserId { get; init; }
    public DateTime CreatedAtUtc { get; init; }
    public DateTime? UpdatedAtUtc { get; init; }
}

/// <summary>
/// Only Action and IncludeRelatedAssets are non-nullable; the type itself requires no target id or
/// version for any Action.
/// </summary>
public sealed class SearchAssetTaskPayload
{
    public SearchAssetTaskAction Action { get; init; }
    public SearchResultKind? Kind { get; init; }
    public Guid? AssetId { get; init; }
    public Guid? ClusterId { get; init; }
    public Guid? LocationId { get; init; }
    public Guid? OrganizationId { get; init; }
    public Guid? PermissionChangeOutboxId { get; init; }
    public int? DeliveryGeneration { get; init; }
    public Guid? CorrelationId { get; init; }
    public long? PermissionVersion { get; init; }
    public long? PolicyVersion { get; init; }
    public DateTime? OriginatingEventAtUtc { get; init; }
    public bool IncludeRelatedAssets { get; init; }
}
