/*
 * Plain data entities for document storage, background work, chat provisioning, compute
 * provisioning, upload tickets and related records. Almost all of them are mutable property bags
 * with no behavior. Related rows are linked by a Guid key paired with a navigation property;
 * optional links pair a nullable Guid with a nullable navigation. Several types publish max-length
 * constants for their string fields, and many status properties have initializers so that a new
 * instance starts in a fixed state. The only logic is the computed DocumentComment.IsAnchored flag
 * and the range checks in DocumentCommentAnchor.Validate.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// One metadata indexing pass over an artifact bundle. It holds the run's status and disposition,
/// the detector and extractor versions, a digest of the artifact set, per-outcome counters and the
/// run's timestamps.
/// </summary>
public sealed class ArtifactMetadataIndexRun
{
    /// <summary>
    /// These length limits are public so that other code can share one value; nothing in this class
    /// checks them.
    /// </summary>
    public const int VersionMaxLength = 64;
    public const int DigestMaxLength = 128;
    public const int MessageMaxLength = 500;
    public const int ReasonCodeMaxLength = 80;

    public Guid Id { get; set; }
    public Guid BundleId { get; set; }
    /// <summary>
    /// JsonIgnore keeps the navigation out of System.Text.Json output, so a serialized run carries
    /// BundleId but not the bundle object.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public ArtifactBundle? Bundle { get; set; }
    /// <summary>
    /// A new run starts as Queued until a status is set explicitly.
    /// </summary>
    public SpatialIndexRunStatus Status { get; set; } = SpatialIndexRunStatus.Queued;
    /// <summary>
    /// Disposition is nullable, so a run can exist without one; nothing here ties its value to
    /// Status.
    /// </summary>
    public ArtifactMetadataIndexDisposition? Disposition { get; set; }
    public bool IsHistoricalBackfill { get; set; }
    public string DetectorVersion { get; set; } = string.Empty;
    public string ExtractorVersion { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to an empty string rather than null, as do the two version strings above.
    /// </summary>
    public string ArtifactSetDigest { get; set; } = string.Empty;
    /// <summary>
    /// Every counter starts at zero on a new instance. The class enforces no relation between them,
    /// such as ProcessedCount staying at or below CandidateCount.
    /// </summary>
    public int CandidateCount { get; set; }
    public int ProbedCount { get; set; }
    public int ProcessedCount { get; set; }
    public int IndexedCount { get; set; }
    public int MissingCount { get; set; }
    public int UnsupportedCount { get; set; }
    public int FailedCount { get; set; }
    public int AttemptCount { get; set; }
    public string? StatusMessage { get; set; }
    public string? FailureReasonCode { get; set; }
    /// <summary>
    /// The non-nullable timestamps default to DateTime.MinValue unless assigned; StartedAtUtc and
    /// CompletedAtUtc stay null until set.
    /// </summary>
    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }

    /// <summary>
    /// Initialized to an empty list so that items can be added to a new run without a null check;
    /// JSON serialization skips it as well.
    /// </summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public ICollection<FileArtifactImageMetadata> ArtifactMetadata { get; set; } =
        new List<FileArtifactImageMetadata>();
}

/// <summary>
/// A queued unit of background work with its type, lane, status, raw JSON payload, progress, output
/// object location and timing. The admission fields further down record provenance captured when
/// the task was queued.
/// </summary>
public class BackgroundTask
{
    public Guid Id { get; set; }
    public BackgroundTaskType Type { get; set; }
    /// <summary>
    /// Tasks created without an explicit lane land in the General lane.
    /// </summary>
    public BackgroundTaskLane Lane { get; set; } = BackgroundTaskLane.General;
    /// <summary>
    /// A new task starts as Queued.
    /// </summary>
    public BackgroundTaskStatus Status { get; set; } = BackgroundTaskStatus.Queued;
    public string? CorrelationKey { get; set; }
    /// <summary>
    /// Raw JSON text; nothing in this class parses or validates it.
    /// </summary>
    public string? PayloadJson { get; set; }
    /// <summary>
    /// No range is enforced here, so ProgressPercent is not clamped to 0..100. TotalBytes can be
    /// zero, so any ratio of ProgressBytes to TotalBytes must guard against division by zero.
    /// </summary>
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    /// <summary>
    /// Each output field is nullable on its own, so a task can finish without output. Setting
    /// bucket, key and name together is not enforced here.
    /// </summary>
    public Guid? OutputArtifactId { get; set; }
    public string? OutputBucket { get; set; }
    public string? OutputObjectKey { get; set; }
    public string? OutputFileName { get; set; }
    public long? OutputSizeBytes { get; set; }
    /// <summary>
    /// Nullable, so a task can exist without a requesting user.
    /// </summary>
    public Guid? RequestedByUserId { get; set; }

    /// <summary>
    /// Credential that admitted this queued task into a system lane.
    /// Used strictly for lifecycle (read-after-start during processing) and
    /// lane/admission quota accounting. Must never be treated as authorization
    /// for the caller's currently effective access.
    /// </summary>
    public PermissionActorCredentialKind? RequestedByCredentialKind { get; set; }

    /// <summary>
    /// Lifecycle-only identity anchor for a user-owned write-access API key that
    /// admitted this queued task. Used by post-start read guards,
    /// kind mismatch detection and lane quota accounting. Never an authorization
    /// source.
    /// </summary>
    public Guid? RequestedByCredentialId { get; set; }

    /// <summary>
    /// Serialized snapshot of the actor identity present at task admission.
    /// Lifecycle state is stored separately in RequestedByCredentialKind/Id.
    /// </summary>
    public string? AuthorizationActorSnapshotJson { get; set; }

    /// <summary>
    /// Organization bound to RequestedByCredentialKind/Id.
    /// This is provenance only: it never changes the frozen actor snapshot and
    /// is never consumed by permission policy.
    /// </summary>
    public Guid? RequestOrganizationId { get; set; }

    /// <summary>
    /// Entitlement version frozen when the queued upload/upload-version/processing
    /// slot was admitted. Lifecycle/accounting only; never an authorization source.
    /// </summary>
    public Guid? AdmissionEntitlementVersionId { get; set; }

    /// <summary>
    /// Policy version frozen when the queued upload/upload-version/processing
    /// slot was admitted. Lifecycle/accounting only; never an authorization source.
    /// </summary>
    public long? AdmissionPolicyVersion { get; set; }
    /// <summary>
    /// These are plain nullable ids with no navigation property in this class.
    /// </summary>
    public Guid? ActionCorrelationId { get; set; }
    public Guid? MonthlyUsageChargeId { get; set; }
    /// <summary>
    /// Non-nullable, so it reads as DateTime.MinValue until assigned. The three nullable timestamps
    /// after it stay null until set.
    /// </summary>
    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    /// <summary>
    /// Stays null until a heartbeat time is first assigned.
    /// </summary>
    public DateTime? LastHeartbeatAtUtc { get; set; }
}

/// <summary>
/// A chat space bound to one entity (EntityType plus EntityId) and one owner. It carries the Matrix
/// space alias and room id and a provisioning state that starts at Pending. Its channels point back
/// to it through ChatChannel.ChatContextId.
/// </summary>
public class ChatContext
{
    public Guid Id { get; set; }
    public ChatEntityType EntityType { get; set; }
    public Guid EntityId { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public Guid? ParentEntityId { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public string Slug { get; set; } = string.Empty;
    /// <summary>
    /// The alias localpart defaults to an empty string. The room id is nullable and stays null
    /// until assigned.
    /// </summary>
    public string MatrixSpaceAliasLocalpart { get; set; } = string.Empty;
    public string? MatrixSpaceRoomId { get; set; }
    public ChatProvisioningStatus ProvisioningStatus { get; set; } = ChatProvisioningStatus.Pending;
    /// <summary>
    /// Holds only the most recent error text; it is nullable and is not cleared automatically by
    /// anything in this class.
    /// </summary>
    public string? LastProvisioningError { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public DateTime? LastProvisionedAtUtc { get; set; }
    /// <summary>
    /// Initialized to an empty list so that channels can be added to a new context directly.
    /// </summary>
    public ICollection<ChatChannel> Channels { get; set; } = new List<ChatChannel>();
}

/// <summary>
/// One channel inside a ChatContext, with its own Matrix alias, room id and provisioning state.
/// </summary>
public class ChatChannel
{
    public Guid Id { get; set; }
    public Guid ChatContextId { get; set; }
    /// <summary>
    /// The null! initializer only silences the nullability warning. On a fresh instance this
    /// property still reads null until it is assigned or loaded.
    /// </summary>
    public ChatContext ChatContext { get; set; } = null!;
    public string Slug { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string MatrixRoomAliasLocalpart { get; set; } = string.Empty;
    public string? MatrixRoomId { get; set; }
    public ChatProvisioningStatus ProvisioningStatus { get; set; } = ChatProvisioningStatus.Pending;
    public string? LastProvisioningError { get; set; }
    /// <summary>
    /// Nothing here prevents several channels of one context from sharing a SortOrder or from all
    /// having IsDefault set.
    /// </summary>
    public int SortOrder { get; set; }
    public bool IsDefault { get; set; }
    public bool IsManagedByTemplate { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    /// <summary>
    /// Nullable; it stays null unless an archive time is assigned.
    /// </summary>
    public DateTime? ArchivedAtUtc { get; set; }
    public DateTime? LastProvisionedAtUtc { get; set; }
}

/// <summary>
/// An organization-level channel layout for one target entity type, with its channels held in
/// Channels.
/// </summary>
public class ChatTemplate
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public ChatEntityType TargetEntityType { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public ICollection<ChatTemplateChannel> Channels { get; set; } = new List<ChatTemplateChannel>();
}

/// <summary>
/// One channel entry of a ChatTemplate. It has the slug, display name, description, order and
/// default flag of a ChatChannel but no Matrix or provisioning fields.
/// </summary>
public class ChatTemplateChannel
{
    public Guid Id { get; set; }
    public Guid ChatTemplateId { get; set; }
    public ChatTemplate ChatTemplate { get; set; } = null!;
    public string Slug { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public int SortOrder { get; set; }
    public bool IsDefault { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
}

/// <summary>
/// Logischer Dokumentanker, der unabhängig von einzelnen Storage-Versionen existiert.
/// </summary>
public class CollaborativeDocument
{
    /// <summary>
    /// DocumentId and ReportId are both nullable, and the class does not require exactly one of
    /// them to be set.
    /// </summary>
    public Guid Id { get; set; }
    public Guid? DocumentId { get; set; }
    public FileArtifact? Document { get; set; }
    public Guid? ReportId { get; set; }
    public LocationReport? Report { get; set; }
    /// <summary>
    /// Tracked separately from DocumentId, so the published artifact can differ from the linked
    /// source document.
    /// </summary>
    public Guid? CurrentPublishedDocumentId { get; set; }
    public FileArtifact? CurrentPublishedDocument { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public Guid? SpatialClusterId { get; set; }
    public SpatialCluster? SpatialCluster { get; set; }
    public Guid? SpatialLocationId { get; set; }
    public SpatialLocation? SpatialLocation { get; set; }
    public CollaborativeDocumentFormat Format { get; set; }
    /// <summary>
    /// Starts at 0 on a new instance; this class does not keep it in step with the revision rows.
    /// </summary>
    public int CurrentRevisionNumber { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    /// <summary>
    /// LastPublishedAtUtc, LastPublishedRevisionNumber and LastPublishedByUserId are all nullable
    /// and are not required to be set together.
    /// </summary>
    public DateTime? LastPublishedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    /// <summary>
    /// The null! initializer only silences the nullability warning; the value is null until
    /// assigned or loaded.
    /// </summary>
    public User CreatedByUser { get; set; } = null!;
    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
    public int? LastPublishedRevisionNumber { get; set; }
    public Guid? LastPublishedByUserId { get; set; }
    public User? LastPublishedByUser { get; set; }
}

/// <summary>
/// Objektstorage-Pointer für ein unveränderliches Dokument-Zwischenformat.
/// </summary>
public class CollaborativeDocumentSnapshot
{
    /// <summary>
    /// Points at one stored object by bucket and key and records the size, SHA-256 text, encoding,
    /// BOM flag and newline style of that content.
    /// </summary>
    public Guid Id { get; set; }
    public Guid CollaborativeDocumentId { get; set; }
    public CollaborativeDocument CollaborativeDocument { get; set; } = null!;
    public int RevisionNumber { get; set; }
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public string ContentType { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    /// <summary>
    /// With these defaults, an instance whose encoding fields are never set describes UTF-8 without
    /// a byte order mark.
    /// </summary>
    public string EncodingName { get; set; } = "utf-8";
    public bool HasBom { get; set; }
    /// <summary>
    /// Has no initializer, so it takes the enum's zero value unless assigned.
    /// </summary>
    public CollaborativeDocumentNewlineStyle NewlineStyle { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public User CreatedByUser { get; set; } = null!;
}

/// <summary>
/// Versionierter logischer Ergebnisverlauf.
/// </summary>
public class CollaborativeDocumentRevision
{
    /// <summary>
    /// One numbered entry in a collaborative document's history. Each revision points at a snapshot
    /// holding its content.
    /// </summary>
    public Guid Id { get; set; }
    public Guid CollaborativeDocumentId { get; set; }
    public CollaborativeDocument CollaborativeDocument { get; set; } = null!;
    public int RevisionNumber { get; set; }
    /// <summary>
    /// A revision created without an explicit kind is a Checkpoint.
    /// </summary>
    public CollaborativeDocumentRevisionKind Kind { get; set; } = CollaborativeDocumentRevisionKind.Checkpoint;
    /// <summary>
    /// Non-nullable, so every revision carries a snapshot id.
    /// </summary>
    public Guid SnapshotId { get; set; }
    public CollaborativeDocumentSnapshot Snapshot { get; set; } = null!;
    /// <summary>
    /// BaseRevisionNumber is nullable, and OperationDataJson is raw text that nothing in this class
    /// parses.
    /// </summary>
    public int? BaseRevisionNumber { get; set; }
    public string? OperationDataJson { get; set; }
    public string? Summary { get; set; }
    /// <summary>
    /// These copy the size and checksum fields of the snapshot, but nothing here checks that the
    /// two match.
    /// </summary>
    public long SizeBytes { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public User CreatedByUser { get; set; } = null!;
}

/// <summary>
/// Auditbarer Export-/Publish-Pointer. Eine Revision darf mehrfach an unterschiedliche Fachartefakte exportiert werden.
/// </summary>
public class CollaborativeDocumentPublishRecord
{
    /// <summary>
    /// Records one publish of a revision to a document artifact, with that artifact's version and
    /// any predecessor.
    /// </summary>
    public Guid Id { get; set; }
    public Guid CollaborativeDocumentId { get; set; }
    public CollaborativeDocument CollaborativeDocument { get; set; } = null!;
    /// <summary>
    /// This is a bare id with no navigation property, unlike CollaborativeDocument above.
    /// </summary>
    public Guid PublishedDocumentId { get; set; }
    public Guid? PreviousPublishedDocumentId { get; set; }
    public int PublishedDocumentVersion { get; set; }
    public int PublishedRevisionNumber { get; set; }
    public string? Summary { get; set; }
    /// <summary>
    /// This flag records whether the publish produced a new document version;
    /// PreviousPublishedDocumentId is stored independently of it.
    /// </summary>
    public bool CreatedNewVersion { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public DateTime PublishedAtUtc { get; set; }
    public Guid PublishedByUserId { get; set; }
    public User PublishedByUser { get; set; } = null!;
}

public class ComputeProvisioningRequest
{
    /// <summary>
    /// A request for compute capacity for one job. It holds the hardware and runtime requirements,
    /// the worker it ends up bound to and the timestamps of its progress.
    /// </summary>
    public Guid Id { get; set; }
    public Guid JobId { get; set; }
    public Job? Job { get; set; }
    /// <summary>
    /// New requests default to the OnPrem provider and the Pending status.
    /// </summary>
    public WorkerProvider Provider { get; set; } = WorkerProvider.OnPrem;
    /// <summary>
    /// Pipeline defaults to an empty string, while CapabilityClass defaults to the literal
    /// "default".
    /// </summary>
    public string Pipeline { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = "default";
    public ComputeProvisioningStatus Status { get; set; } = ComputeProvisioningStatus.Pending;
    /// <summary>
    /// RequiresGpu and RequestedGpuCount are independent, so nothing here stops a count above zero
    /// while RequiresGpu is false.
    /// </summary>
    public bool RequiresGpu { get; set; }
    public int RequestedGpuCount { get; set; }
    /// <summary>
    /// Memory and scratch sizes are byte counts held as long values.
    /// </summary>
    public long MinGpuVramBytes { get; set; }
    public long RequestedRamBytes { get; set; }
    public long RequestedScratchBytes { get; set; }
    public bool RequiresExclusiveGpu { get; set; }
    /// <summary>
    /// The allowed GPU model and tag lists are raw JSON strings that this class neither parses nor
    /// validates.
    /// </summary>
    public string? AllowedGpuModelsJson { get; set; }
    public string? AllowedGpuTagsJson { get; set; }
    public int? MaxRuntimeMinutes { get; set; }
    public int? IdleShutdownSeconds { get; set; }
    public bool RequiresContainerRuntime { get; set; }
    public bool RequiresRegistryAccess { get; set; }
    public string? PipelineImageReference { get; set; }
    public string? ResourceShapeJson { get; set; }
    /// <summary>
    /// Stays null until a worker is assigned; ProviderInstanceId is set independently.
    /// </summary>
    public Guid? WorkerId { get; set; }
    public Worker? Worker { get; set; }
    public string? ProviderInstanceId { get; set; }
    public string? FailureReason { get; set; }
    /// <summary>
    /// These timestamps have no Utc suffix, and the type stores whatever DateTimeKind is assigned
    /// to them.
    /// </summary>
    public DateTime RequestedAt { get; set; }
    public DateTime? ProvisioningStartedAt { get; set; }
    public DateTime? WorkerRegisteredAt { get; set; }
    public DateTime? CompletedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}

public class Contact
{
    /// <summary>
    /// Every scope link is nullable, and nothing requires a contact to belong to any organization,
    /// cluster, location or user.
    /// </summary>
    public Guid Id { get; set; }
    public Guid? OrganizationId { get; set; }
    public Organization? Organization { get; set; }
    public Guid? SpatialClusterId { get; set; }
    public SpatialCluster? SpatialCluster { get; set; }
    public Guid? SpatialLocationId { get; set; }
    public SpatialLocation? SpatialLocation { get; set; }
    public Guid? UserId { get; set; }
    public User? User { get; set; }
    public ContactType Type { get; set; }
    /// <summary>
    /// All contact details are optional free-text strings with no format checks here.
    /// </summary>
    public string? CompanyName { get; set; }
    public string? ContactPerson { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? Address { get; set; }
    public string? Notes { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}

/// <summary>
/// Tracks one direct-to-object-storage upload from ticket to completion. It holds the target bucket
/// and key, declared and resolved sizes, a completion token hash, reserved quota bytes, and expiry
/// and terminal timestamps. Object cleanup is tracked separately.
/// </summary>
public class DirectObjectUploadTicket
{
    /// <summary>
    /// Length limits for the string fields below; this class does not check them.
    /// </summary>
    public const int BucketMaxLength = 200;
    public const int ObjectKeyMaxLength = 500;
    public const int FileNameMaxLength = 255;
    public const int RelativePathMaxLength = 500;
    public const int ContentTypeMaxLength = 200;
    public const int ChecksumMaxLength = 200;
    public const int CompletionTokenHashMaxLength = 512;
    public const int StatusMessageMaxLength = 500;
    public const int ErrorMaxLength = 2000;

    public Guid Id { get; set; }
    public ObjectUploadKind Kind { get; set; }
    /// <summary>
    /// Status has no initializer, so a new ticket takes the enum's zero value, unlike the defaulted
    /// statuses elsewhere in this file.
    /// </summary>
    public ObjectUploadStatus Status { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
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
    public string FileName { get; set; } = string.Empty;
    public string? RelativePath { get; set; }
    /// <summary>
    /// A ticket created without a content type is labelled application/octet-stream.
    /// </summary>
    public string ContentType { get; set; } = "application/octet-stream";
    public long DeclaredSizeBytes { get; set; }
    /// <summary>
    /// Nullable, so it stays null until a size is resolved; DeclaredSizeBytes defaults to 0.
    /// </summary>
    public long? ResolvedSizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public string CompletionTokenHash { get; set; } = string.Empty;
    public string? DocumentType { get; set; }
    public string? FolderPath { get; set; }
    public string? CustomMetadataJson { get; set; }
    /// <summary>
    /// CustomMetadataJson and ClearCustomMetadata can both be set at once; nothing here decides
    /// between them.
    /// </summary>
    public bool ClearCustomMetadata { get; set; }
    public Guid? PreviousVersionArtifactId { get; set; }
    /// <summary>
    /// The Bundle* fields are all nullable, and this class does not tie them to Kind.
    /// </summary>
    public ArtifactBundleType? BundleType { get; set; }
    public string? BundleDisplayName { get; set; }
    public ModelDetailLevel? BundleDetailLevel { get; set; }
    public DateTime? BundleCapturedAt { get; set; }
    public bool? ArchiveStripSingleRootFolder { get; set; }
    /// <summary>
    /// Both reservations are byte counts that start at 0.
    /// </summary>
    public long ReservedDocumentBytes { get; set; }
    public long ReservedBundleBytes { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    /// <summary>
    /// ExpiresAtUtc is non-nullable and defaults to DateTime.MinValue when unset, while
    /// ExpiredAtUtc below stays null until assigned.
    /// </summary>
    public DateTime ExpiresAtUtc { get; set; }
    /// <summary>
    /// Each terminal timestamp is separate and nullable, and nothing here ensures that only one of
    /// them is set.
    /// </summary>
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? FailedAtUtc { get; set; }
    public DateTime? CanceledAtUtc { get; set; }
    public DateTime? ExpiredAtUtc { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    /// <summary>
    /// Has no initializer, so it starts at the enum's zero value; the cleanup time and error fields
    /// stay null until assigned.
    /// </summary>
    public ObjectUploadCleanupStatus CleanupStatus { get; set; }
    public DateTime? CleanupAttemptedAtUtc { get; set; }
    public DateTime? CleanupCompletedAtUtc { get; set; }
    public string? CleanupError { get; set; }
}

/// <summary>
/// One pending message in a dispatch outbox, with its event type, subject, JSON payload and
/// optional links to a job, execution attempt and worker.
/// </summary>
public class DispatchOutboxEntry
{
    public Guid Id { get; set; }
    public DispatchOutboxEventType EventType { get; set; }
    public string Subject { get; set; } = string.Empty;
    public string PayloadJson { get; set; } = string.Empty;
    /// <summary>
    /// New entries start as Pending.
    /// </summary>
    public DispatchOutboxStatus Status { get; set; } = DispatchOutboxStatus.Pending;
    public Guid? JobId { get; set; }
    public Guid? JobExecutionAttemptId { get; set; }
    public Guid? WorkerId { get; set; }
    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// AvailableAt is separate from CreatedAt, so an entry can be created before it becomes
    /// available.
    /// </summary>
    public DateTime AvailableAt { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTime? PublishedAt { get; set; }
    /// <summary>
    /// Starts at 0; LastError holds only the most recent failure text.
    /// </summary>
    public int PublishAttempts { get; set; }
    public string? LastError { get; set; }

    /// <summary>
    /// Each navigation is nullable and matches its nullable id above.
    /// </summary>
    public Job? Job { get; set; }
    public JobExecutionAttempt? JobExecutionAttempt { get; set; }
    public Worker? Worker { get; set; }
}

public class DocumentComment
{
    /// <summary>
    /// Limit for Body; this class does not check it.
    /// </summary>
    public const int BodyMaxLength = 4000;

    public Guid Id { get; set; }
    public Guid FileArtifactId { get; set; }
    public FileArtifact? FileArtifact { get; set; }
    public Guid AuthorUserId { get; set; }
    public User? Author { get; set; }
    public string Body { get; set; } = string.Empty;
    public int? PageNumber { get; set; }
    public double? AnchorX { get; set; }
    public double? AnchorY { get; set; }
    /// <summary>
    /// True only when page, X and Y all have values. For example, page 3 with AnchorX 10.5 and
    /// AnchorY null gives false. It is computed on each read and has no setter.
    /// </summary>
    public bool IsAnchored => PageNumber.HasValue && AnchorX.HasValue && AnchorY.HasValue;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    /// <summary>
    /// DeletedAtUtc and DeletedByUserId are independent nullable fields, and nothing here requires
    /// them to be set together.
    /// </summary>
    public DateTime? DeletedAtUtc { get; set; }
    public Guid? DeletedByUserId { get; set; }
}

/// <summary>
/// Achsenunabhängiges Anker-Value-Object einer Review-Notiz. Koordinaten sind
/// ausschließlich unten-links-basiert (PDF-Userspace in Punkten) — die API-/UI-Achse für die
/// einheitliche Weitergabe; keine weiteren Layer (Drehung/Zoom/Viewer-Scroll) fließen ein.
/// </summary>
public readonly record struct DocumentCommentAnchor(int PageNumber, double X, double Y)
{
    /// <summary>
    /// Upper bound for the page number; the valid range is 1 to 100000 inclusive.
    /// </summary>
    public const int MaxPageNumber = 100000;

    public const double MaxCoordinate = 200000.0; // PDF points

    /// <summary>
    /// Runs three checks in order and throws InvalidOperationException at the first failure. For
    /// example, (0, 1, 1) fails the page check and (2, NaN, 0) fails the finiteness check. (2,
    /// 200000.0, -200000.0) passes because the bound is inclusive, while an X of 200000.1 fails.
    /// </summary>
    public void Validate()
    {
        if (PageNumber < 1 || PageNumber > MaxPageNumber)
        {
            throw new InvalidOperationException(
                $"Comment anchor pageNumber must be between 1 and {MaxPageNumber}.");
        }

        // This check must come before the range check. Math.Abs(NaN) is NaN, and NaN >
        // MaxCoordinate is false, so without it a NaN coordinate would pass the range test.
        if (!double.IsFinite(X) || !double.IsFinite(Y))
        {
            throw new InvalidOperationException("Comment anchor coordinates must be finite numbers.");
        }

        // Symmetrischer Bereich (+/-MaxCoordinate); ein Anker außerhalb des plausiblen
        // PDF-Seiten-Koordinatensystems wird abgelehnt.
        if (Math.Abs(X) > MaxCoordinate || Math.Abs(Y) > MaxCoordinate)
        {
            throw new InvalidOperationException(
                $"Comment anchor coordinates must be within +/-{MaxCoordinate} points.");
        }
    }
}

/// <summary>
/// A named folder path inside one scope, together with its creator and last editor and its
/// share-link and permission-binding collections.
/// </summary>
public class DocumentFolder
{
    /// <summary>
    /// Limit for Path; this class does not check it.
    /// </summary>
    public const int PathMaxLength = 400;

    public Guid Id { get; set; }
    /// <summary>
    /// ScopeId and ScopeType form one pair and OwnerId and OwnerType form another. This class does
    /// not relate the two pairs.
    /// </summary>
    public Guid ScopeId { get; set; }
    public DocumentFolderScopeType ScopeType { get; set; }
    public Guid OwnerId { get; set; }
    public OwnerType OwnerType { get; set; }
    public string Path { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Nullable, and nothing in this class derives it from Path or keeps it in step with Path.
    /// </summary>
    public string? ParentPath { get; set; }
    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// Benutzer, der diesen Ordner angelegt hat. Null wenn das Konto inzwischen gelöscht
    /// wurde (FK <c>OnDelete(SetNull)</c>), der Ordner aber bestehen bleibt.
    /// </summary>
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Benutzer, der diesen Ordner zuletzt umbenannt oder verschoben hat. Null wenn das Konto
    /// inzwischen gelöscht wurde (FK <c>OnDelete(SetNull)</c>).
    /// </summary>
    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
    /// <summary>
    /// Each collection is initialized to an empty list, so callers can add to a new folder without
    /// a null check.
    /// </summary>
    public ICollection<SpatialBundleShareLinkScopeItem> ShareLinkScopeItems { get; set; } =
        new List<SpatialBundleShareLinkScopeItem>();

    public ICollection<PermissionManagedFolderBinding> PermissionManagedBindings { get; set; } =
        new List<PermissionManagedFolderBinding>();

    public ICollection<PermissionManagedFolderReconciliationState> PermissionManagedReconciliations { get; set; } =
        new List<PermissionManagedFolderReconciliationState>();
    /// <summary>
    /// Projection marker: true when an enabled managed binding owns this folder.
    /// Populated only by the read path; never persisted.
    /// </summary>
    [NotMapped]
    public bool IsPermissionManaged { get; set; }
}

/// <summary>
/// Grants one entitlement to an owner. GrantedAt defaults to DateTime.MinValue unless set, and a
/// null ExpiresAt leaves the grant without an expiry time.
/// </summary>
public class EntitlementGrant
{
    public Guid Id { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public Entitlement Entitlement { get; set; }
    public DateTime GrantedAt { get; set; }
    public DateTime? ExpiresAt { get; set; }
}
