using AlraLix.Domain.Entities;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Persistence contract for versioned pipeline scripts; at most one script per pipeline is meant to
/// be active, and version numbers are unique per pipeline.
/// </summary>
public interface IPipelineScriptRepository
{
    /// <summary>
    /// Returns the script with the given id, or null.
    /// </summary>
    Task<PipelineScript> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the active script for the pipeline, or null -- never auto-create; a caller
    /// must explicitly upload one so "active" means "an uploader deliberately shipped this
    /// pipeline's code".
    /// </summary>
    Task<PipelineScript> GetActiveByPipelineAsync(string pipeline, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns distinct active pipeline names, up to <paramref name="limit"/>.
    /// </summary>
    Task<IReadOnlyList<string>> ListActivePipelineNamesAsync(int limit, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns active pipelines with their newest script metadata for catalog consumers.
    /// </summary>
    Task<IReadOnlyList<PipelineScriptCatalogEntry>> ListImageCatalogEntriesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Next free version number for the pipeline: one greater than the current highest, or 1 if
    /// none exist yet. Advisory only -- a concurrent uploader can take the same number, which the
    /// (pipeline, version) unique index rejects at insert time.
    /// </summary>
    Task<int> GetNextVersionAsync(string pipeline, CancellationToken cancellationToken = default);

    /// <summary>
    /// All filters are optional; null leaves that dimension unfiltered, and null offset or limit
    /// leaves paging unbounded on that side.
    /// </summary>
    Task<IReadOnlyList<PipelineScript>> ListAsync(
        string pipeline = null,
        string search = null,
        bool? onlyActive = null,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts the script. A (pipeline, version) unique-index collision (two uploaders racing
    /// past GetNextVersionAsync) is propagated as-is rather than swallowed here.
    /// </summary>
    Task AddAsync(PipelineScript script, CancellationToken cancellationToken = default);

    /// <summary>
    /// Persists changes to an existing script; version numbering and activation rules are not
    /// enforced here.
    /// </summary>
    Task UpdateAsync(PipelineScript script, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deactivates whatever script is currently active for the pipeline (a no-op if none is).
    /// </summary>
    Task DeactivatePipelineAsync(string pipeline, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deactivates whatever script is currently active for the pipeline, stamping DeactivatedAt and
    /// DeactivatedByUserId on the affected row(s). No-op when no active script exists.
    /// </summary>
    Task DeactivatePipelineAsync(string pipeline, DateTime deactivatedAt, Guid deactivatedByUserId, CancellationToken cancellationToken = default);
}
