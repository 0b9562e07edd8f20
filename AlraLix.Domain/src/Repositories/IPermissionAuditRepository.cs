/*
 * Declares an audit log for permission events that exposes only appending and listing. Listing is
 * per organization, using a filter, a cursor marking where the page starts, and a limit.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionAuditRepository
{
    Task AppendAsync(PermissionAuditEvent auditEvent, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAuditEvent>> ListAsync(
        Guid organizationId,
        PermissionAuditQueryFilter filter,
        PermissionAuditPageCursor after,
        int limit,
        CancellationToken cancellationToken = default);
}
