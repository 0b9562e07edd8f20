/*
 * Plain data shapes for a staged object upload. A session record nests its file records, and each
 * file record nests its part records. All members are mutable auto-properties, and collections and
 * strings get initializers, so a newly constructed instance never holds a null list. Request and
 * response wrappers around these records carry identifiers, part offsets and sizes, ETags and
 * per-item outcomes, and several request types declare no members at all. No type here holds
 * logic, validation or shared state, so any order of upload steps is kept by whatever code fills
 * and reads them.
 */
using System;
using System.Collections.Generic;

namespace AlraLix.Contracts.Spatial;

public class ObjectUploadSessionDto
{
    public Guid SessionId { get; set; }
    /// <summary>
    /// Mode, Status and CleanupStatus are free strings rather than enums, so any value can be
    /// assigned. The initializers only set what a new object reports before a deserializer or
    /// caller overwrites it.
    /// </summary>
    public string Mode { get; set; } = "session";
    public string Kind { get; set; } = string.Empty;
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    /// <summary>
    /// The scope identifiers are nullable, so an unset one reads as null. OwnerId, by contrast,
    /// defaults to Guid.Empty.
    /// </summary>
    public Guid? SpatialClusterId { get; set; }
    public Guid? SpatialLocationId { get; set; }
    public Guid? OrganizationId { get; set; }
    public Guid? BundleId { get; set; }
    public string Status { get; set; } = "pending";
    /// <summary>
    /// Each counter is set on its own; this type keeps no relation between them, so for example
    /// UploadedFileCount is not checked against DeclaredFileCount.
    /// </summary>
    public int DeclaredFileCount { get; set; }
    public long DeclaredTotalBytes { get; set; }
    public long UploadedBytes { get; set; }
    public int UploadedFileCount { get; set; }
    public int PreparedFileCount { get; set; }
    public int CompletedFileCount { get; set; }
    public long ReservedDocumentBytes { get; set; }
    public long ReservedBundleBytes { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
    /// <summary>
    /// The outcome timestamps stay null until assigned. The non-nullable CreatedAtUtc, UpdatedAtUtc
    /// and ExpiresAtUtc default to DateTime.MinValue when left unset.
    /// </summary>
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? CanceledAtUtc { get; set; }
    public DateTime? FailedAtUtc { get; set; }
    public DateTime? ExpiredAtUtc { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public string CleanupStatus { get; set; } = "none";
    public string? CleanupError { get; set; }
    public List<ObjectUploadSessionFileDto> Files { get; set; } = new();
}

public class ObjectUploadSessionFileDto
{
    public Guid FileId { get; set; }
    public int SequenceNumber { get; set; }
    public string RelativePath { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    /// <summary>
    /// Because ResolvedSizeBytes is nullable beside SizeBytes, a reader can tell an unresolved size
    /// (null) from a resolved size of zero.
    /// </summary>
    public long? ResolvedSizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    /// <summary>
    /// IsMultipart, PartSizeBytes and ExpectedPartCount are stored as given; nothing in this type
    /// derives the part count from SizeBytes and PartSizeBytes.
    /// </summary>
    public bool IsMultipart { get; set; }
    public long PartSizeBytes { get; set; }
    public int ExpectedPartCount { get; set; }
    public long UploadedBytes { get; set; }
    public string Status { get; set; } = "pending";
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? UploadedAtUtc { get; set; }
    public DateTime? PreparedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public string CleanupStatus { get; set; } = "none";
    public string? CleanupError { get; set; }
    public List<ObjectUploadSessionPartDto> Parts { get; set; } = new();
}

public class ObjectUploadSessionPartDto
{
    public int PartNumber { get; set; }
    public long OffsetBytes { get; set; }
    public long SizeBytes { get; set; }
    public string ETag { get; set; } = string.Empty;
    public DateTime CompletedAtUtc { get; set; }
}

/// <summary>
/// Holds only a part number and ETag, without the offset, size and timestamp that
/// ObjectUploadSessionPartDto carries.
/// </summary>
public class CompletedPartDto
{
    public int PartNumber { get; set; }
    public string ETag { get; set; } = string.Empty;
}

/// <summary>
/// Like the part-URL, file-complete and session-complete requests, this type has no members, so an
/// instance carries no data and serializes as an empty object.
/// </summary>
public class UploadSessionFileUploadUrlRequest
{
}

public class UploadSessionPartUploadUrlRequest
{
}

public class UploadSessionPartUploadUrlResponse
{
    public Guid SessionId { get; set; }
    public Guid FileId { get; set; }
    public int PartNumber { get; set; }
    public long OffsetBytes { get; set; }
    public long SizeBytes { get; set; }
    public string UploadUrl { get; set; } = string.Empty;
    public DateTimeOffset ExpiresAt { get; set; }
}

public class UploadSessionUrlBatchRequest
{
    public List<UploadSessionUrlBatchItemRequest> Items { get; set; } = new();
}

public class UploadSessionUrlBatchItemRequest
{
    public Guid FileId { get; set; }
    /// <summary>
    /// PartNumber is nullable, so an item can name a file alone, and null stays distinct from a
    /// part number of zero.
    /// </summary>
    public int? PartNumber { get; set; }
}

public class UploadSessionUrlBatchResponse
{
    public List<UploadSessionUrlBatchItemResponse> Items { get; set; } = new();
}

/// <summary>
/// Carries the same offset, size and ETag fields as ObjectUploadSessionPartDto, without the part
/// number and completion time.
/// </summary>
public class UploadSessionPartCompleteRequest
{
    public long OffsetBytes { get; set; }
    public long SizeBytes { get; set; }
    public string ETag { get; set; } = string.Empty;
}

public class UploadSessionPartCompleteResponse
{
    public ObjectUploadSessionFileDto File { get; set; } = new();
    public ObjectUploadSessionPartDto Part { get; set; } = new();
}

public class UploadSessionFileCompleteRequest
{
}

public class UploadSessionFileCompleteResponse
{
    public ObjectUploadSessionFileDto File { get; set; } = new();
}

public class UploadSessionFilesCompleteRequest
{
    public List<Guid> FileIds { get; set; } = new();
}

public class UploadSessionFilesCompleteResponse
{
    public List<UploadSessionFileCompleteItemResponse> Items { get; set; } = new();
}

/// <summary>
/// Succeeded, File and Error are independent properties. The type does not ensure that exactly one
/// of File or Error is set, so a reader should check Succeeded.
/// </summary>
public class UploadSessionFileCompleteItemResponse
{
    public Guid FileId { get; set; }
    public bool Succeeded { get; set; }
    public ObjectUploadSessionFileDto? File { get; set; }
    public ObjectUploadErrorDto? Error { get; set; }
}

public class UploadSessionCompleteRequest
{
}

public class UploadSessionCompleteResponse
{
    /// <summary>
    /// Both properties start as new instances, so a default response holds an empty session and a
    /// result with Succeeded false and status "pending" rather than nulls.
    /// </summary>
    public ObjectUploadSessionDto Session { get; set; } = new();
    public ObjectUploadOperationResultDto Result { get; set; } = new();
}

public class UploadSessionCancelRequest
{
    public string? Reason { get; set; }
}

public class ObjectUploadOperationResultDto
{
    public bool Succeeded { get; set; }
    public Guid? DirectUploadId { get; set; }
    public Guid? SessionId { get; set; }
    public string Status { get; set; } = "pending";
    public Guid? FileId { get; set; }
    public Guid? ArtifactId { get; set; }
    public Guid? DocumentId { get; set; }
    public Guid? BundleId { get; set; }
    public Guid? ArchiveImportTaskId { get; set; }
    /// <summary>
    /// DocumentIds starts as an empty list while the single DocumentId stays nullable, so a result
    /// can carry one, many or no document identifiers.
    /// </summary>
    public List<Guid> DocumentIds { get; set; } = new();
    public ObjectUploadErrorDto? Error { get; set; }
}
