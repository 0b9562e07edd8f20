/*
 * Shapes for document comments, creating and sharing spatial clusters, and listing and moving
 * document folders, with no behaviour. DocumentCommentDto embeds a profile picture type from the
 * users contracts.
 */
using System;
using System.Collections.Generic;
using AlraLix.Contracts.Users;

namespace AlraLix.Contracts.Spatial;

public class DocumentCommentDto
{
    public Guid Id { get; set; }
    public Guid DocumentId { get; set; }
    public Guid AuthorUserId { get; set; }
    public string AuthorUsername { get; set; } = string.Empty;
    public string? AuthorDisplayName { get; set; }
    public UserProfilePictureDto? AuthorProfilePicture { get; set; }
    public string Body { get; set; } = string.Empty;
    public int? PageNumber { get; set; }
    public double? AnchorX { get; set; }
    public double? AnchorY { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    /// <summary>
    /// CanEdit and CanDelete are stored flags; this type does not derive them from AuthorUserId.
    /// </summary>
    public bool CanEdit { get; set; }
    public bool CanDelete { get; set; }
}

public class CreateSpatialClusterRequest
{
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string? Color { get; set; }
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
}

public class CreateSpatialClusterShareRequest
{
    public OwnerTypeDto TargetType { get; set; }
    public Guid TargetId { get; set; }
    public ClusterShareRoleDto Role { get; set; }
}

public class DocumentFolderDto
{
    /// <summary>
    /// This compile-time constant can be compared with LockReason, but nothing in this type assigns
    /// it.
    /// </summary>
    public const string PermissionManagedLockReason = "permission_managed_path";

    public Guid Id { get; set; }
    public DocumentFolderScopeTypeDto ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    public string Path { get; set; } = string.Empty;
    public string? ParentPath { get; set; }
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// The direct, descendant and child-folder counts are stored values, and this type keeps no
    /// relation between them.
    /// </summary>
    public int DirectDocumentCount { get; set; }
    public int DescendantDocumentCount { get; set; }
    public int ChildFolderCount { get; set; }
    public bool IsExplicit { get; set; }
    public bool IsPermissionManaged { get; set; }
    /// <summary>
    /// IsLocked and LockReason are set separately, so this type does not require a reason when
    /// locked or forbid one when unlocked.
    /// </summary>
    public bool IsLocked { get; set; }
    public string? LockReason { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}

public class MoveDocumentRequest
{
    /// <summary>
    /// FolderPath is nullable, so null stays distinct from an empty path.
    /// </summary>
    public string? FolderPath { get; set; }
}

public class DocumentFolderListResponse
{
    public List<DocumentFolderDto> Folders { get; set; } = new();
}
