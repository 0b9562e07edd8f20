/*
 * Immutable record that pairs a context type with a resource's organization and its optional
 * cluster, location and document path.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Repositories;

public sealed record PermissionResourceContextLookup(
    PermissionEvaluationContextType ContextType,
    Guid ResourceId,
    Guid OrganizationId,
    Guid? ClusterId,
    Guid? LocationId,
    string? DocumentPath);
