/*
 * Records for a managed path rename checked before it runs. A preflight lists every collision it
 * found and allows the rename only when there are none. Each collision names its kind, library
 * scope, both paths and any existing folder. A library is a scope type and ID pair.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public sealed record PermissionManagedPathRenamePreflight(
    Guid PermissionAssignmentId,
    Guid OrganizationId,
    string SourcePath,
    string TargetPath,
    int ApplicableLibraryCount,
    IReadOnlyList<PermissionManagedPathRenameCollision> Collisions)
{
    /// <summary>
    /// An empty list gives true; a single collision of any kind blocks the rename.
    /// </summary>
    public bool IsAllowed => Collisions.Count == 0;
}

public sealed record PermissionManagedPathRenameCollision(
    PermissionManagedPathRenameCollisionKind Kind,
    DocumentFolderScopeType ScopeType,
    Guid ScopeId,
    string SourcePath,
    string TargetPath,
    Guid? ExistingDocumentFolderId,
    bool ExistingFolderIsPermissionManaged);

public sealed record PermissionManagedDocumentLibrary(
    DocumentFolderScopeType ScopeType,
    Guid ScopeId);
