/*
 * Exchanges a one-time login token, plus any earlier login, for the worker's identity and API
 * token.
 */
using AlraLix.Contracts.Workers;

namespace AlraLix.Worker.Services;

public interface IWorkerBootstrapLoginClient
{
    Task<WorkerLoginResponse> LoginAsync(
        string loginToken,
        WorkerDeploymentLogin? primaryLogin,
        WorkerDeploymentLogin? existingLogin,
        CancellationToken cancellationToken = default);
}
