using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Identifies the applied or replayed decrement and its immutable deletion tombstone.
/// </summary>
public sealed record OrganizationResourceCountDeletionResult(
    OrganizationResourceCountUsage Usage, OrganizationResourceCountDeletion Deletion,
    bool IsReplay);
