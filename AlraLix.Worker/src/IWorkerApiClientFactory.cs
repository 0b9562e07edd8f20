/*
 * Builds an API client from a login and an optional primary login.
 */
namespace AlraLix.Worker.Services;

public interface IWorkerApiClientFactory
{
    IWorkerApiClient Create(WorkerDeploymentLogin login, WorkerDeploymentLogin? primaryLogin);
}
