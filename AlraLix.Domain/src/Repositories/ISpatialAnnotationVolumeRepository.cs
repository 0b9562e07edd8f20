using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// The volume definition carries a revision, and the replace methods are guarded by it so
/// concurrent editors cannot overwrite each other silently.
/// </summary>
public interface ISpatialAnnotationVolumeRepository
{
    /// <summary>
    /// Returns the volume definition for the annotation, or null when none exists.
    /// </summary>
    Task<SpatialAnnotationVolumeDefinition> GetDefinitionAsync(Guid annotationId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts the first definition for an annotation; later changes go through
    /// TryReplaceDefinitionAsync.
    /// </summary>
    Task AddDefinitionAsync(SpatialAnnotationVolumeDefinition definition, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns false and writes nothing when the stored revision is not expectedRevision; callers
    /// re-read and retry.
    /// </summary>
    Task<bool> TryReplaceDefinitionAsync(
        SpatialAnnotationVolumeDefinition replacement,
        int expectedRevision,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Replaces the definition and stored display-derived coordinates in one conditional
    /// (revision-guarded) write.
    /// </summary>
    Task<bool> TryReplaceDefinitionAndDisplayCoordinatesAsync(
        SpatialAnnotationVolumeDefinition replacement,
        int expectedRevision,
        IReadOnlyList<SpatialAnnotationCoordinate> displayCoordinates,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Points the annotation at calculationId only while the definition is still at
    /// expectedDefinitionRevision, so a result from an older definition is not adopted.
    /// </summary>
    Task<bool> TrySetCurrentCalculationAsync(
        Guid annotationId,
        int expectedDefinitionRevision,
        Guid calculationId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The annotation id is part of the lookup, so a calculation id from another annotation is not
    /// returned.
    /// </summary>
    Task<SpatialAnnotationVolumeCalculation> GetCalculationAsync(
        Guid annotationId,
        Guid calculationId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Finds an earlier calculation for the same annotation and idempotency key so a retried
    /// request reuses it instead of starting a new one.
    /// </summary>
    Task<SpatialAnnotationVolumeCalculation> GetByIdempotencyKeyAsync(
        Guid annotationId,
        string idempotencyKey,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Pages through the annotation's calculations by offset and limit.
    /// </summary>
    Task<IReadOnlyList<SpatialAnnotationVolumeCalculation>> ListCalculationsAsync(
        Guid annotationId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the geometry chunk pins recorded for the calculation by
    /// TryRecordIndexedGeometrySelectionAsync.
    /// </summary>
    Task<IReadOnlyList<SpatialAnnotationVolumeCalculationChunkPin>> ListSelectedGeometryChunkPinsAsync(
        Guid calculationId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically stamps the decoded geometry digest and selected indexed evidence pins only while
    /// the calculation remains non-terminal, has no digest, and has no selected pins.
    /// </summary>
    Task<bool> TryRecordIndexedGeometrySelectionAsync(
        Guid calculationId,
        string decodedGeometryDigestSha256,
        IReadOnlyList<SpatialAnnotationVolumeCalculationChunkPin> selectedChunks,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically inserts a calculation row together with its corresponding
    /// <see cref="BackgroundTask"/> representing the pipeline work item.
    /// </summary>
    Task AddCalculationWithBackgroundTaskAsync(
        SpatialAnnotationVolumeCalculation calculation,
        BackgroundTask backgroundTask,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// A compare-and-set on status: false means another writer moved the calculation out of
    /// expectedStatus first.
    /// </summary>
    Task<bool> TryTransitionCalculationAsync(
        SpatialAnnotationVolumeCalculation replacement,
        VolumeCalculationStatus expectedStatus,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts the evidence artifact together with the given calculation fields in a single
    /// transaction — either both commit or neither does.
    /// </summary>
    Task<bool> TryCompleteCalculationWithEvidenceAsync(
        SpatialAnnotationVolumeCalculation replacement,
        FileArtifact evidenceArtifact,
        VolumeCalculationStatus expectedStatus,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns volume-calculation input artifacts created before <paramref name="createdBeforeUtc"/>
    /// that nothing references any more.
    /// </summary>
    Task<IReadOnlyList<FileArtifact>> ListExpiredUnreferencedInputsAsync(
        DateTime createdBeforeUtc,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Predicate-conditioned delete that mutates nothing when the same unreferenced,
    /// pre-cutoff predicate no longer holds. Returns whether a row was removed.
    /// </summary>
    Task<bool> TryClaimExpiredUnreferencedInputAsync(
        Guid artifactId,
        DateTime createdBeforeUtc,
        CancellationToken cancellationToken = default);
}
