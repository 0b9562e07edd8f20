/*
 * Exposes whether Matrix is enabled, plus its public base URL and server name.
 */
namespace AlraLix.Domain.Services;

public interface IMatrixConnectionInfoProvider
{
    bool Enabled { get; }
    string PublicBaseUrl { get; }
    string ServerName { get; }
}
