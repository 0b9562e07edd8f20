/*
 * Binds a permission assignment to a document folder within an organization. It holds only the
 * creation time and no update or version fields.
 */
namespace AlraLix.Domain.Entities;

public class PermissionManagedFolderBinding
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid PermissionAssignmentId { get; set; }
    public Guid DocumentFolderId { get; set; }
    public DateTime CreatedAtUtc { get; set; }

    public Organization Organization { get; set; } = null!;
    public PermissionAssignment PermissionAssignment { get; set; } = null!;
    public DocumentFolder DocumentFolder { get; set; } = null!;
}
