/*
 * Describes one declared file in an upload session: its name, content type and declared size, the
 * bucket and object key it goes to, and whether it uses multipart upload. It also records
 * server-observed progress, timestamps and cleanup state, and owns the parts completed so far.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Declared file, deterministic object key, and exact server-observed state within an upload session.</summary>
public class ObjectUploadSessionFile
{
    /// <summary>
    /// Length caps for the string columns; this class does not check them.
    /// </summary>
    public const int BucketMaxLength = 200;
    public const int ObjectKeyMaxLength = 500;
    public const int FileNameMaxLength = 255;
    public const int RelativePathMaxLength = 500;
    public const int ContentTypeMaxLength = 200;
    public const int ChecksumMaxLength = 200;
    public const int UploadIdMaxLength = 512;
    public const int StatusMessageMaxLength = 500;
    public const int ErrorMaxLength = 2000;

    public Guid Id { get; set; }
    public Guid SessionId { get; set; }
    public ObjectUploadSession Session { get; set; } = null!;

    public int SequenceNumber { get; set; }
    public string FileName { get; set; } = string.Empty;
    public string? RelativePath { get; set; }
    /// <summary>
    /// Defaults to the generic binary content type when none is given.
    /// </summary>
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    /// <summary>
    /// Kept beside the declared SizeBytes rather than overwriting it.
    /// </summary>
    public long? ResolvedSizeBytes { get; set; }
    public string? ChecksumSha256 { get; set; }
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    /// <summary>
    /// UploadId is nullable and goes with the multipart fields PartSizeBytes and ExpectedPartCount.
    /// </summary>
    public bool IsMultipart { get; set; }
    public string? UploadId { get; set; }
    public long PartSizeBytes { get; set; }
    public int ExpectedPartCount { get; set; }
    public ObjectUploadFileStatus Status { get; set; }
    /// <summary>
    /// Running byte count, separate from both the declared size and the resolved size.
    /// </summary>
    public long UploadedBytes { get; set; }

    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? UploadStartedAtUtc { get; set; }
    public DateTime? UploadedAtUtc { get; set; }
    public DateTime? PreparedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }

    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public ObjectUploadCleanupStatus CleanupStatus { get; set; }
    public DateTime? CleanupAttemptedAtUtc { get; set; }
    public DateTime? CleanupCompletedAtUtc { get; set; }
    public string? CleanupError { get; set; }

    public ICollection<ObjectUploadSessionPart> Parts { get; set; } = new List<ObjectUploadSessionPart>();
}
