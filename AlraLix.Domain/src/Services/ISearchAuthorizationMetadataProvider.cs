/*
 * Looks up search authorization metadata for several organizations in one call, returned as a
 * dictionary keyed by organization id.
 */
using System.Collections.Generic;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Services;

public interface ISearchAuthorizationMetadataProvider
{
    Task<IReadOnlyDictionary<Guid, SearchAuthorizationMetadata>> GetAsync(
        IReadOnlyCollection<Guid> organizationIds,
        CancellationToken cancellationToken = default);
}
