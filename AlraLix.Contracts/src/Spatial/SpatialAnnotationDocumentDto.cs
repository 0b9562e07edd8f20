/*
 * Describes a document attached to a spatial annotation: identity, file name, content and document
 * type, folder path, size, version and creation time.
 */
namespace AlraLix.Contracts.Spatial;

public class SpatialAnnotationDocumentDto
{
    public Guid DocumentId { get; set; }
    public string? OriginalFileName { get; set; }
    public string ContentType { get; set; } = string.Empty;
    public string? DocumentType { get; set; }
    public string? FolderPath { get; set; }
    public long SizeBytes { get; set; }
    public int Version { get; set; }
    public DateTime CreatedAt { get; set; }
}
