/*
 * Declares the persistence contract for document-folder permission assignments, permission lists
 * with their subjects and roles, and the archive, restore and purge lifecycle of interior volumes.
 * Most members are keyed by an organization id, and permission-list members also key on a compact
 * tree snapshot id. Every member is asynchronous and takes an optional cancellation token. Locked
 * permission changes run through a caller-supplied delegate that receives a transaction state.
 */
using CleanArchitecture.Blazor.Domain.Entities.Documents;
using CleanArchitecture.Blazor.Domain.Entities.Permissions;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Queries;

namespace AlraLix.Domain.Repositories;

public interface IDocumentFolderPermissionAssignmentRepository
{
    Task CreateAsync(DocumentFolderPermissionAssignment aggregate, CancellationToken ct = default);

    /// <summary>
    /// The result is nullable, so callers must handle a missing assignment.
    /// </summary>
    Task<DocumentFolderPermissionAssignment?> GetByIdAsync(Guid permissionAssignmentId, CancellationToken ct = default);

    /// <summary>
    /// Takes the same PermissionListQuery as ListAssignmentsAsync but pages per-user permission
    /// items rather than assignment summaries.
    /// </summary>
    Task<PagedList<UserPermissionItem>> ListUserPermissionsAsync(
        PermissionListQuery query,
        CancellationToken ct = default);

    Task<PagedList<PermissionAssignmentSummaryItem>> ListAssignmentsAsync(
        PermissionListQuery query,
        CancellationToken ct = default);

    /// <summary>
    /// All five keys identify one list, and the nullable result means a lookup may find nothing.
    /// </summary>
    Task<PermissionList?> GetPermissionListAsync(
        Guid organizationId,
        Guid permissionListId,
        Guid compactTreeSnapshotId,
        DocumentFolderScopeType scopeType,
        Guid scopeId,
        CancellationToken ct = default);

    Task UpsertPermissionListAsync(
        PermissionList aggregate,
        CancellationToken ct = default);

    Task DeletePermissionListAsync(
        Guid organizationId,
        Guid permissionListId,
        CancellationToken ct = default);

    Task<IReadOnlyList<PermissionList>> ListPermissionListsForScopeAsync(
        Guid organizationId,
        Guid compactTreeSnapshotId,
        DocumentFolderScopeType scopeType,
        Guid scopeId,
        CancellationToken ct = default);

    /// <summary>
    /// The upsert methods take permissionListId before compactTreeSnapshotId, while the matching
    /// list methods take them the other way round; all are Guids, so swapped arguments still
    /// compile.
    /// </summary>
    Task UpsertPermissionListSubjectsAsync(
        Guid organizationId,
        Guid permissionListId,
        Guid compactTreeSnapshotId,
        IReadOnlyList<PermissionListSubject> subjects,
        CancellationToken ct = default);

    /// <summary>
    /// Read counterpart of UpsertPermissionListSubjectsAsync, using the snapshot-then-list argument
    /// order.
    /// </summary>
    Task<IReadOnlyList<PermissionListSubject>> ListPermissionListSubjectsAsync(
        Guid organizationId,
        Guid compactTreeSnapshotId,
        Guid permissionListId,
        CancellationToken ct = default);

    Task UpsertPermissionListRolesAsync(
        Guid organizationId,
        Guid permissionListId,
        Guid compactTreeSnapshotId,
        IReadOnlyList<PermissionListRole> roles,
        CancellationToken ct = default);

    Task<IReadOnlyList<PermissionListRole>> ListPermissionListRolesAsync(
        Guid organizationId,
        Guid compactTreeSnapshotId,
        Guid permissionListId,
        CancellationToken ct = default);

    Task<PermissionPrincipalLookup> LoadPrincipalLookupAsync(
        Guid organizationId,
        Guid userId,
        CancellationToken ct = default);

    Task<PermissionManagedPathRenamePreflight> CheckManagedPathRenameAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        string targetPath,
        CancellationToken ct = default);

    /// <summary>
    /// The caller passes the folder ids it has reserved as a read-only set, which the reload
    /// receives alongside the snapshot id.
    /// </summary>
    Task<PermissionManagedSubtreeMoveSetReloadResult> ReloadLockedManagedSubtreeMoveSetAsync(
        Guid organizationId,
        Guid compactTreeSnapshotId,
        IReadOnlySet<Guid> reservedFolderIds,
        CancellationToken ct = default);

    /// <summary>
    /// The delegate receives a PermissionLockedTransactionState and produces a
    /// PermissionSaveResult, which comes back wrapped in a PermissionChangeTransactionResult.
    /// </summary>
    Task<PermissionChangeTransactionResult<PermissionSaveResult>> ExecuteLockedPermissionChangeTransactionAsync(
        PermissionLockedTransactionContext context,
        Func<PermissionLockedTransactionState, Task<PermissionSaveResult>> operationAsync,
        CancellationToken ct = default);

    /// <summary>
    /// Takes the acknowledging user and any collection of document ids tied to one assignment.
    /// </summary>
    Task<PermissionOperationResult> AcknowledgeAffectedDocumentsAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        Guid acknowledgedByUserId,
        IReadOnlyCollection<Guid> documentIds,
        CancellationToken ct = default);

    Task<PermissionOperationResult> ArchiveInteriorVolumeAsync(
        Guid organizationId,
        Guid interiorVolumeId,
        Guid archivedByUserId,
        CancellationToken ct = default);

    /// <summary>
    /// Returns its own restore result type, while archive and purge return
    /// PermissionOperationResult.
    /// </summary>
    Task<PermissionInteriorVolumeRestoreResult> RestoreInteriorVolumeAsync(
        Guid organizationId,
        Guid interiorVolumeId,
        Guid restoredByUserId,
        CancellationToken ct = default);

    Task<PermissionOperationResult> PurgeInteriorVolumeAsync(
        Guid organizationId,
        Guid interiorVolumeId,
        Guid purgedByUserId,
        CancellationToken ct = default);
}
