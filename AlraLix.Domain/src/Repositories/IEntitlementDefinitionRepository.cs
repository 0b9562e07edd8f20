/*
 * Declares storage for entitlement definitions together with their drafts, published versions and
 * key tombstones. Definitions are found by id or key, or listed with offset and limit and an
 * option to include retired ones. Drafts and versions are reached by their own id or listed per
 * definition id. Publishing a version and deleting a draft-only definition both take the
 * definition's expected concurrency version, which lets these writes be checked against the state
 * the caller read.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IEntitlementDefinitionRepository
{
    Task<EntitlementDefinition?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<EntitlementDefinition?> GetByKeyAsync(string key, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<EntitlementDefinition>> ListAsync(
        bool includeRetired,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);

    Task AddAsync(EntitlementDefinition definition, CancellationToken cancellationToken = default);
    Task UpdateAsync(EntitlementDefinition definition, CancellationToken cancellationToken = default);

    Task<EntitlementDraft?> GetDraftAsync(Guid draftId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<EntitlementDraft>> ListDraftsAsync(Guid definitionId, CancellationToken cancellationToken = default);
    Task AddDraftAsync(EntitlementDraft draft, CancellationToken cancellationToken = default);
    Task UpdateDraftAsync(EntitlementDraft draft, CancellationToken cancellationToken = default);

    Task<EntitlementVersion?> GetVersionAsync(Guid versionId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<EntitlementVersion>> ListVersionsAsync(
        Guid definitionId,
        bool includeRetired,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// expectedDefinitionConcurrencyVersion is a long the caller reads from the definition before
    /// publishing. It ties the new version to that read state of the definition.
    /// </summary>
    Task AddPublishedVersionAsync(
        EntitlementVersion version,
        long expectedDefinitionConcurrencyVersion,
        CancellationToken cancellationToken = default);

    Task RetireVersionAsync(EntitlementVersion version, CancellationToken cancellationToken = default);
    /// <summary>
    /// Removes the definition and records a tombstone for its key in one call, again guarded by the
    /// expected concurrency version.
    /// </summary>
    Task DeleteDraftOnlyDefinitionWithTombstoneAsync(
        EntitlementDefinition definition,
        EntitlementDefinitionKeyTombstone tombstone,
        long expectedDefinitionConcurrencyVersion,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks a key against reservation, separately from GetByKeyAsync, which only returns a live
    /// definition.
    /// </summary>
    Task<bool> IsKeyReservedAsync(string key, CancellationToken cancellationToken = default);
}
