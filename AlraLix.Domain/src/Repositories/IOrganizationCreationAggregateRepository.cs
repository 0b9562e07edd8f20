/*
 * Defines one operation: adding a whole organization creation aggregate in a single async call.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IOrganizationCreationAggregateRepository
{
    Task AddAsync(
        OrganizationCreationAggregate aggregate,
        CancellationToken cancellationToken = default);
}
