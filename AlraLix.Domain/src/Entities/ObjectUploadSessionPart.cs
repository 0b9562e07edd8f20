/*
 * Stores one completed multipart part of a session file: its part number, byte offset and size,
 * and the ETag returned for it.
 */
namespace AlraLix.Domain.Entities;

/// <summary>Durable outcome of one direct-to-R2 multipart part.</summary>
public class ObjectUploadSessionPart
{
    public const int ETagMaxLength = 512;

    public Guid SessionFileId { get; set; }
    public ObjectUploadSessionFile SessionFile { get; set; } = null!;
    public int PartNumber { get; set; }
    public long OffsetBytes { get; set; }
    public long SizeBytes { get; set; }
    public string ETag { get; set; } = string.Empty;
    public DateTime CompletedAtUtc { get; set; }
}
