using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Bounded normalized extraction passage used for similarity ranking and
/// deterministic snippet display. Chunk rows deliberately exclude extension
/// metadata to avoid duplicating sensitive labels as searchable source text.
/// </summary>
public class SearchDocumentChunk
{
    public Guid Id { get; set; }
    /// <summary>
    /// Chunks belong to one document. Their order comes from ChunkIndex within it.
    /// </summary>
    public Guid DocumentId { get; set; }
    public FileArtifact Document { get; set; } = null!;

    // Tenant fence: chunk.owner == document.owner, enforced by service code.
    public OwnerType OwnerType { get; set; }
    /// <summary>
    /// This pair must equal the document's owner. Only service code checks it, so any write path
    /// that skips that code breaks tenant isolation.
    /// </summary>
    public Guid OwnerId { get; set; }

    /// <summary>Nullable parent-context cache; nulls when the document is not attached.</summary>
    public Guid? SpatialClusterId { get; set; }

    /// <summary>Nullable parent-context cache; nulls when the document is not attached.</summary>
    public Guid? SpatialLocationId { get; set; }

    /// <summary>Zero-based order within its document; globally ordered by (DocumentId, ChunkIndex).</summary>
    public int ChunkIndex { get; set; }

    /// <summary>
    /// 1-based source page number for PDF chunks. Null when the
    /// extraction cannot attribute text to a specific page — a
    /// known gap for layout-text extraction of multi-page PDFs.
    /// </summary>
    public int? PageNumber { get; set; }

    /// <summary>
    /// Passage text for ranking and snippets. Extension metadata is kept out of it.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>UTC time the owning artifact revision this row belongs to was indexed.</summary>
    public DateTime IndexedAtUtc { get; set; }
}
