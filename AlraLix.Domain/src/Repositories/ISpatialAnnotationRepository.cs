using AlraLix.Domain.Entities;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Annotations belong to a location; counts and lists are keyed by location id.
/// </summary>
public interface ISpatialAnnotationRepository
{
    /// <summary>
    /// Returns the annotation without its document links loaded.
    /// </summary>
    Task<SpatialAnnotation> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the annotation with its attached document links eagerly loaded.
    /// </summary>
    Task<SpatialAnnotation> GetByIdWithDocumentsAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Null offset, limit or filter leaves that aspect unrestricted.
    /// </summary>
    Task<IReadOnlyList<SpatialAnnotation>> ListByLocationAsync(
        Guid locationId,
        int? offset = null,
        int? limit = null,
        SpatialAnnotationListFilter filter = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Counts the annotations for one location; for many locations use CountByLocationsAsync.
    /// </summary>
    Task<int> CountByLocationAsync(Guid locationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Bulk variant of <see cref="CountByLocationAsync"/> — one round-trip for a set of
    /// locations' annotation counts, instead of an N+1 query.
    /// </summary>
    Task<IReadOnlyDictionary<Guid, int>> CountByLocationsAsync(
        IReadOnlyCollection<Guid> locationIds,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts a new annotation row without any document links.
    /// </summary>
    Task AddAsync(SpatialAnnotation annotation, CancellationToken cancellationToken = default);

    /// <summary>
    /// Persists field changes; document links change only through ReplaceDocumentLinksAsync.
    /// </summary>
    Task UpdateAsync(SpatialAnnotation annotation, CancellationToken cancellationToken = default);

    /// <summary>
    /// Replaces the full set of attached-document links for an annotation in a single write
    /// (deleting the existing rows and inserting the given set) rather than a diff-based
    /// add/remove -- the caller always supplies the complete desired set.
    /// </summary>
    Task ReplaceDocumentLinksAsync(
        Guid annotationId,
        IReadOnlyCollection<Guid> documentIds,
        DateTime createdAt,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the annotation row.
    /// </summary>
    Task RemoveAsync(SpatialAnnotation annotation, CancellationToken cancellationToken = default);
}
