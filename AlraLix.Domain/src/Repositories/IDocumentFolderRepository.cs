/*
 * Declares storage for document folders identified by a scope type, a scope id and a path. Folders
 * are read singly by id or by scope and path, or listed for a whole scope. All writes go through
 * the range methods, which take collections.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IDocumentFolderRepository
{
    Task<DocumentFolder?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// The path is matched inside the given scope type and scope id, so a path on its own does not
    /// identify a folder.
    /// </summary>
    Task<DocumentFolder?> GetByScopePathAsync(
        DocumentFolderScopeType scopeType,
        Guid scopeId,
        string path,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<DocumentFolder>> ListByScopeAsync(
        DocumentFolderScopeType scopeType,
        Guid scopeId,
        CancellationToken cancellationToken = default);

    Task AddRangeAsync(IReadOnlyCollection<DocumentFolder> folders, CancellationToken cancellationToken = default);
    Task UpdateRangeAsync(IReadOnlyCollection<DocumentFolder> folders, CancellationToken cancellationToken = default);
    Task RemoveRangeAsync(IReadOnlyCollection<DocumentFolder> folders, CancellationToken cancellationToken = default);
}
