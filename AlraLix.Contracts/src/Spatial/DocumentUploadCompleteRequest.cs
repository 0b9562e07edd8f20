/*
 * Reports a finished document upload: where the object is stored, its content type, size and
 * checksum, and optional name, type, folder and JSON metadata.
 */
using System.Text.Json;

namespace AlraLix.Contracts.Spatial;

public class DocumentUploadCompleteRequest
{
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public string ContentType { get; set; } = "application/octet-stream";
    public long SizeBytes { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;

    public string? OriginalFileName { get; set; }

    public string? DocumentType { get; set; }

    /// <summary>
    /// Holds any JSON value; ClearCustomMetadata below is a separate flag, so leaving this null
    /// differs from asking to clear.
    /// </summary>
    public JsonElement? CustomMetadata { get; set; }

    public bool ClearCustomMetadata { get; set; }

    public string? UploadId { get; set; } // only for multipart

    public string? FolderPath { get; set; }

    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public List<CompletedPartDto> Parts { get; set; } = new();
}
