/*
 * Tracks one owner's batch of files uploaded straight to object storage, from declaration through
 * completion, failure, cancellation or expiry, followed by cleanup. Each session owns its declared
 * files, and each file owns its multipart parts. Document uploads and bundle uploads share this
 * entity: both groups of completion fields are nullable, so a session fills only the group that
 * applies to it.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Tracks one owner-aware batch of direct-to-R2 object uploads before PostgreSQL persistence.</summary>
public class ObjectUploadSession
{
    /// <summary>
    /// Caps for StatusMessage and Error; not enforced here.
    /// </summary>
    public const int StatusMessageMaxLength = 500;
    public const int ErrorMaxLength = 2000;

    public Guid Id { get; set; }
    public ObjectUploadKind Kind { get; set; }
    public ObjectUploadStatus Status { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }

    /// <summary>
    /// Optional scope links to a cluster, location, organization or bundle, each held as an ID plus
    /// a reference to the loaded entity.
    /// </summary>
    public Guid? SpatialClusterId { get; set; }
    public SpatialCluster? SpatialCluster { get; set; }

    public Guid? SpatialLocationId { get; set; }
    public SpatialLocation? SpatialLocation { get; set; }

    public Guid? OrganizationId { get; set; }
    public Organization? Organization { get; set; }

    public Guid? BundleId { get; set; }
    public ArtifactBundle? Bundle { get; set; }

    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }

    // Document completion metadata. Bundle sessions set their own fields and leave these null.
    public string? DocumentType { get; set; }
    public string? FolderPath { get; set; }
    public string? CustomMetadataJson { get; set; }
    public bool ClearCustomMetadata { get; set; }
    public Guid? PreviousVersionArtifactId { get; set; }
    public string? ResultDocumentIdsJson { get; set; }

    public ArtifactBundleType? BundleType { get; set; }
    public string? BundleDisplayName { get; set; }
    public ModelDetailLevel? BundleDetailLevel { get; set; }
    public DateTime? BundleCapturedAt { get; set; }
    public bool? ArchiveStripSingleRootFolder { get; set; }

    /// <summary>
    /// Declared file count and total size for the whole batch, kept beside byte amounts reserved
    /// separately for documents and for bundles.
    /// </summary>
    public int DeclaredFileCount { get; set; }
    public long DeclaredTotalBytes { get; set; }
    public long ReservedDocumentBytes { get; set; }
    public long ReservedBundleBytes { get; set; }

    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    /// <summary>
    /// ExpiresAtUtc is always present, while each outcome (completed, failed, canceled, expired)
    /// has its own nullable timestamp.
    /// </summary>
    public DateTime ExpiresAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? FailedAtUtc { get; set; }
    public DateTime? CanceledAtUtc { get; set; }
    public DateTime? ExpiredAtUtc { get; set; }

    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    /// <summary>
    /// Cleanup is tracked apart from Status, with its own attempt time, completion time and error.
    /// </summary>
    public ObjectUploadCleanupStatus CleanupStatus { get; set; }
    public DateTime? CleanupAttemptedAtUtc { get; set; }
    public DateTime? CleanupCompletedAtUtc { get; set; }
    public string? CleanupError { get; set; }

    public ICollection<ObjectUploadSessionFile> Files { get; set; } = new List<ObjectUploadSessionFile>();
}
