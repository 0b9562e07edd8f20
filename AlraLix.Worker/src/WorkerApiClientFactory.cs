/*
 * Builds one API client per deployment login. Each client gets its own HttpClient and its own copy
 * of the runtime options, in which the login supplies the endpoint, token, worker id and pool, and
 * every other setting is copied from the injected base options. Create first derives those
 * options, then uses them to choose certificate handling and sets a 30-second timeout before
 * passing both to WorkerApiClient. Cross-pool acceptance can be granted only to the client whose
 * login is the primary login.
 */
using Microsoft.Extensions.Options;
using AlraLix.Worker.Options;

namespace AlraLix.Worker.Services;

public sealed class WorkerApiClientFactory : IWorkerApiClientFactory
{
    private readonly WorkerRuntimeOptions _baseOptions;
    /// <summary>
    /// Captured once in the constructor and combined with the primary check for each login, so a
    /// configured true value only reaches a client built for the primary login.
    /// </summary>
    private readonly bool _configuredAcceptsCrossPoolRequests;

    public WorkerApiClientFactory(IOptions<WorkerRuntimeOptions> options)
    {
        // The resolved options object is kept and used as the source for every field that
        // CreateOptions does not take from a login.
        _baseOptions = options.Value;
        _configuredAcceptsCrossPoolRequests = _baseOptions.AcceptsCrossPoolRequests;
    }

    public IWorkerApiClient Create(WorkerDeploymentLogin login, WorkerDeploymentLogin? primaryLogin)
    {
        WorkerRuntimeOptions options = CreateOptions(login, primaryLogin);
        // A new handler and HttpClient are created on every call and handed to WorkerApiClient, so
        // logins never share a connection or certificate setting; nothing in this method disposes
        // them.
        HttpClientHandler handler = new();
        // With the flag set, the handler accepts any server certificate; otherwise the platform's
        // default validation applies.
        if (options.AllowInvalidApiCertificate)
        {
            handler.ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator;
        }

        HttpClient http = new(handler)
        {
            Timeout = TimeSpan.FromSeconds(30)
        };
        return new WorkerApiClient(http, options);
    }

    private WorkerRuntimeOptions CreateOptions(WorkerDeploymentLogin login, WorkerDeploymentLogin? primaryLogin)
    {
        // True only when a primary login exists and has the same Id as this login. Example:
        // primary Id A with login Id A gives true, login Id B gives false, and no primary at all
        // gives false.
        bool primaryPoolIsAssigned = primaryLogin is not null && primaryLogin.Id == login.Id;
        // With no primary login, the login's own pool is reported as the primary pool, even though
        // cross-pool acceptance stays off in that case.
        WorkerDeploymentLogin primaryPoolLogin = primaryLogin ?? login;
        // Only ApiBaseUrl, Token, WorkerId, PoolId and PoolDisplayName come from the login, the
        // two primary-pool fields come from primaryPoolLogin, and AcceptsCrossPoolRequests is
        // computed; everything else is copied from the base options. A property added to
        // WorkerRuntimeOptions but not listed here takes its default value in per-login clients.
        return new WorkerRuntimeOptions
        {
            ApiBaseUrl = login.ApiBaseUrl,
            AllowInvalidApiCertificate = _baseOptions.AllowInvalidApiCertificate,
            Token = login.WorkerApiToken,
            WorkerId = login.WorkerId,
            Name = _baseOptions.Name,
            Node = _baseOptions.Node,
            Kind = _baseOptions.Kind,
            Provider = _baseOptions.Provider,
            Capabilities = _baseOptions.Capabilities,
            CapabilityClass = _baseOptions.CapabilityClass,
            IsEphemeral = _baseOptions.IsEphemeral,
            ProviderInstanceId = _baseOptions.ProviderInstanceId,
            Version = _baseOptions.Version,
            PoolId = login.PoolId,
            PoolDisplayName = login.PoolDisplayName,
            PrimaryPoolId = primaryPoolLogin.PoolId,
            PrimaryPoolDisplayName = primaryPoolLogin.PoolDisplayName,
            AcceptsCrossPoolRequests = primaryPoolIsAssigned && _configuredAcceptsCrossPoolRequests,
            ConfigRoot = _baseOptions.ConfigRoot,
            StateFilePath = _baseOptions.StateFilePath,
            LoginStorePath = _baseOptions.LoginStorePath,
            ServiceName = _baseOptions.ServiceName,
            Pipeline = _baseOptions.Pipeline,
            HeartbeatSeconds = _baseOptions.HeartbeatSeconds,
            ReserveSeconds = _baseOptions.ReserveSeconds,
            ApiFailureBackoffInitialSeconds = _baseOptions.ApiFailureBackoffInitialSeconds,
            ApiFailureBackoffMaxSeconds = _baseOptions.ApiFailureBackoffMaxSeconds,
            LeaseSeconds = _baseOptions.LeaseSeconds,
            LeaseRenewalSeconds = _baseOptions.LeaseRenewalSeconds,
            MaxParallelJobs = _baseOptions.MaxParallelJobs,
            HttpPollingFallbackEnabled = _baseOptions.HttpPollingFallbackEnabled,
            RunOnce = _baseOptions.RunOnce,
            ShutdownWhenIdle = _baseOptions.ShutdownWhenIdle,
            IdleShutdownSeconds = _baseOptions.IdleShutdownSeconds,
            DataRoot = _baseOptions.DataRoot,
            TempRoot = _baseOptions.TempRoot,
            ContainerRuntimeKind = _baseOptions.ContainerRuntimeKind,
            ContainerRuntimeCommand = _baseOptions.ContainerRuntimeCommand,
            ContainerRuntimeCandidates = _baseOptions.ContainerRuntimeCandidates,
            ContainerPullTimeoutSeconds = _baseOptions.ContainerPullTimeoutSeconds,
            ContainerNetwork = _baseOptions.ContainerNetwork,
            RemoveContainerAfterExit = _baseOptions.RemoveContainerAfterExit,
            EnforceContainerMemoryLimit = _baseOptions.EnforceContainerMemoryLimit,
            RunContainerAsWorkerUser = _baseOptions.RunContainerAsWorkerUser,
            ContainerUser = _baseOptions.ContainerUser,
            DockerConfigPath = _baseOptions.DockerConfigPath,
            RegistryAuthFilePath = _baseOptions.RegistryAuthFilePath,
            NvidiaSmiCommand = _baseOptions.NvidiaSmiCommand,
            RequireContainerRuntime = _baseOptions.RequireContainerRuntime,
            RegistryProbeUrl = _baseOptions.RegistryProbeUrl,
            RequireRegistryReachability = _baseOptions.RequireRegistryReachability,
            StartDrained = _baseOptions.StartDrained
        };
    }
}
