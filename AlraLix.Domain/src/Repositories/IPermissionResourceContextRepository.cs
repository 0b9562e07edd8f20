/*
 * Resolves a resource within one organization by context type and resource id. It returns a lookup
 * object instead of a nullable entity, so the not-found case is carried inside that object.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

/// <summary>Read-only resolver for organization-local resource evaluation contexts.</summary>
public interface IPermissionResourceContextRepository
{
    Task<PermissionResourceContextLookup> FindAsync(
        Guid organizationId,
        PermissionEvaluationContextType contextType,
        Guid resourceId,
        CancellationToken cancellationToken = default);
}
