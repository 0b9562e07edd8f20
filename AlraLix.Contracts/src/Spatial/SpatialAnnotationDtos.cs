/*
 * Request and response shapes for spatial annotations, share links, document comments and folders,
 * bundle ZIP preparation, image-metadata indexing status and share-link preflight checks. Each
 * type is a property bag with no behaviour. Nullable members mark optional input, and collection
 * and string members get initializers so new instances hold empty values rather than null. The
 * preflight response nests groups, and each group holds its missing requirements. The requirement
 * type uses permission value types from another namespace for its required, actual, ceiling and
 * maximum values.
 */
using System;
using System.Collections.Generic;

namespace AlraLix.Contracts.Spatial;

public class AnnotationPositionDto
{
    public double Longitude { get; set; }
    public double Latitude { get; set; }
    /// <summary>
    /// Altitude is nullable, so a position may be two-dimensional. Longitude and latitude are plain
    /// doubles with no range check here.
    /// </summary>
    public double? Altitude { get; set; }
}

public class AnnotationNormalDto
{
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
}

public class CreateSpatialAnnotationRequest
{
    /// <summary>
    /// Title is the only member that is not nullable; every other field may be omitted and then
    /// stays null.
    /// </summary>
    public string Title { get; set; } = string.Empty;
    public string? Body { get; set; }
    public AnnotationPositionDto? Position { get; set; }
    public AnnotationNormalDto? Normal { get; set; }
    public string? AltitudeMode { get; set; }
    public string? Category { get; set; }
    public string? Status { get; set; }
    public string? Priority { get; set; }
    public string? Color { get; set; }
    public AnnotationSavedViewDto? SavedView { get; set; }
    public string? GeometryType { get; set; }
    /// <summary>
    /// Coordinates is a list of lists of nullable doubles, so an entry can leave a component null.
    /// Nothing here ties the list's shape to GeometryType.
    /// </summary>
    public List<List<double?>>? Coordinates { get; set; }
    public Guid? AssigneeUserId { get; set; }
    public List<Guid>? DocumentIds { get; set; }
    public VolumeDefinitionWriteDto? Volume { get; set; }
}

public class BundleZipDownloadResponse
{
    /// <summary>
    /// Status is an enum with no initializer, so a new response reports the enum's zero value until
    /// assigned.
    /// </summary>
    public BundleZipPreparationStatusDto Status { get; set; }
    /// <summary>
    /// ProgressPercent has no range check and is not derived from ProgressBytes and TotalBytes. For
    /// example, 50 of 200 bytes does not turn into 25 here; the producer sets each field.
    /// </summary>
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public long? ArchiveSizeBytes { get; set; }
    public DateTime? PreparedAtUtc { get; set; }
    public DateTime? LastAccessedAtUtc { get; set; }
    public DateTime? StatusUpdatedAtUtc { get; set; }
    public string? DownloadUrl { get; set; }
    public DateTimeOffset? ExpiresAt { get; set; }
    public string? FileName { get; set; }
    public string? Error { get; set; }
}

public class CreateSpatialShareLinkRequest
{
    public string? Password { get; set; }
    /// <summary>
    /// ExpiresAt is a nullable DateTime here, while the download responses in this namespace use
    /// DateTimeOffset for their expiry.
    /// </summary>
    public DateTime? ExpiresAt { get; set; }
    public SpatialShareLinkScopeRequest? Scope { get; set; }
}

public class CreateSpatialBundleShareLinkRequest
{
    public string? Password { get; set; }
    public DateTime? ExpiresAt { get; set; }
    /// <summary>
    /// BundleIds is typed as a read-only list, so callers can replace the whole list but cannot add
    /// to it through this interface.
    /// </summary>
    public IReadOnlyList<Guid>? BundleIds { get; set; }
}

public class CreateDocumentCommentRequest
{
    public string Body { get; set; } = string.Empty;
    /// <summary>
    /// PageNumber and both anchor coordinates are nullable, so a comment can be created with no
    /// page or position.
    /// </summary>
    public int? PageNumber { get; set; }
    public double? AnchorX { get; set; }
    public double? AnchorY { get; set; }
}

public class CreateDocumentFolderRequest
{
    public string Path { get; set; } = string.Empty;
}

public sealed class ArtifactImageMetadataIndexStatusDto
{
    public bool Enabled { get; set; }
    public string Status { get; set; } = "notStarted";
    public int ProgressPercent { get; set; }
    public string? Disposition { get; set; }
    public string? DetectorVersion { get; set; }
    public string? ExtractorVersion { get; set; }
    public bool HistoricalBackfill { get; set; }
    /// <summary>
    /// The candidate, probed, processed, indexed, missing, unsupported and failed counts are
    /// independent values; this type does not check that they add up.
    /// </summary>
    public int CandidateCount { get; set; }
    public int ProbedCount { get; set; }
    public int ProcessedCount { get; set; }
    public int IndexedCount { get; set; }
    public int MissingCount { get; set; }
    public int UnsupportedCount { get; set; }
    public int FailedCount { get; set; }
    public bool Retryable { get; set; }
    public string? StatusMessage { get; set; }
    public DateTime? RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    /// <summary>
    /// SourceImageMetadata is initialized, so it is not null on a new instance and reports
    /// Available false by default.
    /// </summary>
    public ArtifactImageMetadataCapabilityDto SourceImageMetadata { get; set; } = new();
}

public sealed class ArtifactImageMetadataCapabilityDto
{
    public bool Available { get; set; }
    public string? ReasonCode { get; set; }
    public string? IndexVersion { get; set; }
}

public sealed class PointSourceImageCapabilityDto
{
    public bool Enabled { get; set; }
    public string Status { get; set; } = "unavailable";
    public bool Available { get; set; }
    public string? ReasonCode { get; set; }
    public string? IndexVersion { get; set; }
    /// <summary>
    /// Quality and CoordinateFrame start with fixed string defaults, which a new instance reports
    /// until they are overwritten.
    /// </summary>
    public string Quality { get; set; } = "occlusion";
    public string CoordinateFrame { get; set; } = "wgs84";
    public Guid? SourceBundleId { get; set; }
    public int IndexedImageCount { get; set; }
    public int UsableCameraCount { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
}

public sealed class ExternalShareLinkPreflightRequest
{
    public SpatialShareLinkScopeRequest? Scope { get; set; }
    public ExternalShareLinkPreflightOperationDto? Operation { get; set; }
}

public sealed class ExternalShareLinkPreflightResponse
{
    public bool IsScopeResolvable { get; set; }
    public bool IsAuthorized { get; set; }
    public bool HasOpaqueTargets { get; set; }
    /// <summary>
    /// MissingRequirementCount is stored separately from Groups and is not recomputed from the
    /// nested MissingRequirements lists.
    /// </summary>
    public int MissingRequirementCount { get; set; }
    public List<ExternalShareLinkPreflightGroupDto> Groups { get; set; } = new();
}

public sealed class ExternalShareLinkPreflightGroupDto
{
    public Guid? OrganizationId { get; set; }
    public Guid? ClusterId { get; set; }
    public Guid? LocationId { get; set; }
    public bool Opaque { get; set; }
    public List<ExternalShareLinkMissingRequirementDto> MissingRequirements { get; set; } = new();
}

public sealed class ExternalShareLinkMissingRequirementDto
{
    public string Code { get; set; } = string.Empty;
    /// <summary>
    /// Layer, RequiredValue and ActualValue are declared without ?, unlike EntitlementCeiling and
    /// CredentialMaximum, which may be null.
    /// </summary>
    public ExternalShareLinkMissingRequirementLayerDto Layer { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public string ContextType { get; set; } = string.Empty;
    public AlraLix.Contracts.Permissions.PermissionAssignmentValueDto RequiredValue { get; set; }
    public AlraLix.Contracts.Permissions.PermissionAssignmentValueDto ActualValue { get; set; }
    public AlraLix.Contracts.Permissions.PermissionCeilingValueDto? EntitlementCeiling { get; set; }
    public AlraLix.Contracts.Permissions.PermissionAssignmentValueDto? CredentialMaximum { get; set; }
    public string? GateRequirement { get; set; }
    public string? ActionRequirement { get; set; }
    /// <summary>
    /// OrganizationId is required while ClusterId and LocationId are nullable, so a requirement may
    /// name an organization without a cluster or location.
    /// </summary>
    public Guid OrganizationId { get; set; }
    public Guid? ClusterId { get; set; }
    public Guid? LocationId { get; set; }
    public string? DocumentPath { get; set; }
    public string? ResourceType { get; set; }
    public Guid? ResourceId { get; set; }
    public bool IsExplicit { get; set; }
}
