/*
 * Declares storage for a personal access token's organization scopes and permission scopes. Both
 * kinds are read per token id. Writes go through a mutation object, either while creating the
 * token or by replacing the scopes of an existing one.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPersonalAccessTokenScopeRepository
{
    Task<IReadOnlyList<PersonalAccessTokenOrganizationScope>> ListOrganizationScopesAsync(
        Guid personalAccessTokenId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PersonalAccessTokenPermissionScope>> ListPermissionScopesAsync(
        Guid personalAccessTokenId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the token and its scope mutation together, so the token and its scopes are written in
    /// one call.
    /// </summary>
    Task CreateTokenWithScopesAsync(
        PersonalAccessToken token,
        PersonalAccessTokenScopeMutation mutation,
        CancellationToken cancellationToken = default);

    Task ReplaceScopesAsync(
        PersonalAccessTokenScopeMutation mutation,
        CancellationToken cancellationToken = default);
}
