/*
 * Declares storage for the managed folder bindings of one permission assignment. The bindings are
 * read by assignment id, or replaced as a whole set in one call given the assignment id and the
 * new collection.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionManagedFolderBindingRepository
{
    Task<IReadOnlyList<PermissionManagedFolderBinding>> ListForAssignmentAsync(
        Guid permissionAssignmentId,
        CancellationToken cancellationToken = default);

    Task ReplaceForAssignmentAsync(
        Guid permissionAssignmentId,
        IReadOnlyCollection<PermissionManagedFolderBinding> bindings,
        CancellationToken cancellationToken = default);
}
