/*
 * Declares storage for two indexing pipelines. The first holds per-bundle image metadata runs,
 * keyed by a detector version and an extractor version string. The second holds per-model spatial
 * index runs, keyed by an index version string. For each pipeline, discovery methods list bundles
 * that have no run for the given versions, up to a limit, and creation methods take a run together
 * with a BackgroundTask. Model results are written either in one call or through repeated geometry
 * checkpoints followed by a completion call. Reads then fetch geometry chunks, cameras and
 * summaries by run id.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface ISpatialIndexRepository
{
    /// <summary>
    /// Both version strings take part in the lookup, so a new detector or extractor version string
    /// can make bundles that already have runs show up here again.
    /// </summary>
    Task<IReadOnlyList<ArtifactBundle>> ListUploadBundlesMissingMetadataRunAsync(string detectorVersion, string extractorVersion, int limit, CancellationToken cancellationToken = default);
    /// <summary>
    /// Run and task are passed in one call; the bool result has to be checked before the caller
    /// treats either as stored.
    /// </summary>
    Task<bool> TryCreateMetadataRunAndTaskAsync(ArtifactMetadataIndexRun run, BackgroundTask task, CancellationToken cancellationToken = default);
    /// <summary>
    /// Also takes expectedArtifactSetDigest along with the replacement run and the new task; the
    /// bool result must be checked just as for creation.
    /// </summary>
    Task<bool> TryRefreshMetadataRunAndCreateTaskAsync(ArtifactMetadataIndexRun run, string expectedArtifactSetDigest, BackgroundTask task, CancellationToken cancellationToken = default);
    Task<ArtifactMetadataIndexRun?> GetMetadataRunAsync(Guid runId, CancellationToken cancellationToken = default);
    Task<ArtifactMetadataIndexRun?> GetCurrentMetadataRunAsync(Guid bundleId, string detectorVersion, string extractorVersion, CancellationToken cancellationToken = default);
    /// <summary>
    /// runId defaults to null, so a caller can list a bundle's metadata without naming a run.
    /// </summary>
    Task<IReadOnlyList<FileArtifactImageMetadata>> ListImageMetadataAsync(Guid bundleId, Guid? runId = null, CancellationToken cancellationToken = default);
    Task SaveMetadataRunResultsAsync(ArtifactMetadataIndexRun run, IReadOnlyCollection<FileArtifactImageMetadata> results, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ArtifactBundle>> ListModelBundlesMissingSpatialIndexAsync(
        string indexVersion,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// The result is nullable, so callers must handle a model bundle for which no source bundle is
    /// found.
    /// </summary>
    Task<ArtifactBundle?> ResolveModelSourceBundleAsync(ArtifactBundle modelBundle, CancellationToken cancellationToken = default);
    Task<bool> TryCreateModelRunAndTaskAsync(ModelSpatialIndexRun run, BackgroundTask task, CancellationToken cancellationToken = default);
    Task<ModelSpatialIndexRun?> GetModelRunAsync(Guid runId, CancellationToken cancellationToken = default);
    Task<ModelSpatialIndexRun?> GetCurrentModelRunAsync(Guid modelBundleId, string indexVersion, CancellationToken cancellationToken = default);
    /// <summary>
    /// Single-call path: geometry chunks and source images are saved together with the run.
    /// </summary>
    Task SaveModelRunResultsAsync(
        ModelSpatialIndexRun run,
        IReadOnlyCollection<ModelGeometryChunk> geometryChunks,
        IReadOnlyCollection<ModelSourceImageSpatialRecord> sourceImages,
        CancellationToken cancellationToken = default);
    Task UpdateModelRunAsync(
        ModelSpatialIndexRun run,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Incremental path: geometry is appended in checkpoints against the run, and source images are
    /// supplied later through CompleteModelRunAsync.
    /// </summary>
    Task AppendModelGeometryCheckpointAsync(
        ModelSpatialIndexRun run,
        IReadOnlyCollection<ModelGeometryChunk> geometryChunks,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Ends the incremental path by taking the source images that
    /// AppendModelGeometryCheckpointAsync does not take.
    /// </summary>
    Task CompleteModelRunAsync(
        ModelSpatialIndexRun run,
        IReadOnlyCollection<ModelSourceImageSpatialRecord> sourceImages,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ModelSourceImageSpatialRecord>> ListUsableModelCamerasAsync(
        Guid modelSpatialIndexRunId,
        int limit,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ModelGeometryChunk>> ListModelGeometryChunksAsync(Guid modelSpatialIndexRunId, int limit, CancellationToken cancellationToken = default);
    /// <summary>
    /// Candidates are narrowed by an axis-aligned bounds box and a sidecar format version string,
    /// then capped at limit.
    /// </summary>
    Task<IReadOnlyList<ModelGeometryChunk>> ListModelGeometryCandidatesAsync(
        Guid modelSpatialIndexRunId,
        ModelGeometryAabb bounds,
        string supportedSidecarFormatVersion,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same format version string as the candidate query, so a summary and a candidate
    /// search can be made to agree.
    /// </summary>
    Task<ModelGeometryIndexSummary> GetModelGeometryIndexSummaryAsync(
        Guid modelSpatialIndexRunId,
        string supportedSidecarFormatVersion,
        CancellationToken cancellationToken = default);
}
