/*
 * Creates a Matrix login token string from a user's localpart and display name.
 */
namespace AlraLix.Domain.Services;

public interface IMatrixLoginTokenFactory
{
    Task<string> CreateUserLoginTokenAsync(string localpart, string displayName, CancellationToken cancellationToken = default);
}
