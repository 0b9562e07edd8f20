/*
 * Builds the generic host with an extra log provider, logs the resolved data paths and which
 * container runtime was found, then reads the saved node state. A `login` argument exchanges the
 * token after it for a fresh state, which is saved; without that argument the saved state must
 * exist, or the start exits with 1. The state is then turned into a login for an API client, and
 * the provider gets that client as its target. The host runs only after that and returns 0 when it
 * stops.
 */
using AlraLix.Contracts.Workers;
using AlraLix.Worker.Options;
using AlraLix.Worker.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace AlraLix.Worker;

/// <summary>
/// Starts the worker: `login &lt;token&gt;` logs in and saves the node state, a start without it
/// resumes from that state. Either way the worker's warnings then reach the dispatch API.
/// </summary>
public static class Program
{
    /// <summary>
    /// The token passed to RunAsync reaches the state read, the login, the state write and the host
    /// run.
    /// </summary>
    public static Task<int> Main(string[] args) => RunAsync(args, CancellationToken.None);

    internal static async Task<int> RunAsync(string[] args, CancellationToken stoppingToken)
    {
        HostApplicationBuilder builder = Host.CreateApplicationBuilder(new HostApplicationBuilderSettings
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory
        });
        // Binds the "Worker" section; the options are read once below through IOptions.Value.
        builder.Services.Configure<WorkerRuntimeOptions>(builder.Configuration.GetSection("Worker"));
        // This instance is kept in a local so the provider given to logging can get its target
        // later in SetTarget.
        WorkerProcessLogPublisher publisher = new();
        builder.Logging.AddProvider(publisher);
        using IHost host = builder.Build();

        ILogger logger = host.Services.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(Program));
        IOptions<WorkerRuntimeOptions> runtimeOptions = host.Services.GetRequiredService<IOptions<WorkerRuntimeOptions>>();
        WorkerRuntimeOptions options = runtimeOptions.Value;

        // Data paths and the runtime lookup are only logged here; nothing below depends on them.
        logger.LogInformation("Worker data paths: {DataPaths}", WorkerDataPathResolver.Resolve(options));
        // This uses the first candidate found, in list order. For example, with candidates
        // "docker" and "podman" where only podman is in a PATH directory, runtimeCommand is
        // "podman".
        IReadOnlyList<string> candidates = ContainerRuntimeResolver.GetCandidateCommands(
            options.ContainerRuntimeCommand,
            options.ContainerRuntimeCandidates);
        string? runtimeCommand = candidates.FirstOrDefault(IsOnPath);
        // A missing runtime only logs a warning, and the start continues.
        if (runtimeCommand is null)
        {
            logger.LogWarning(
                "No container runtime found on PATH; tried {Candidates}.",
                ContainerRuntimeResolver.FormatCandidates(candidates));
        }
        else
        {
            logger.LogInformation(
                "Container runtime: {Command} ({Kind}).",
                runtimeCommand,
                ContainerRuntimeResolver.ResolveKind(runtimeCommand));
        }

        // The state is read before args are checked so that a previous login can be passed to the
        // login call.
        IWorkerNodeStateStore stateStore = new WorkerNodeStateStore(options);
        WorkerNodeState? state = await stateStore.ReadAsync(stoppingToken);
        // "login" may appear anywhere in args, and the token is the next argument. For ["x",
        // "login", "abc"] the index is 1 and the token is "abc"; if "login" is last, an empty
        // token is sent.
        int loginIndex = Array.IndexOf(args, "login");
        if (loginIndex >= 0)
        {
            try
            {
                IWorkerBootstrapLoginClient loginClient = new WorkerBootstrapLoginClient(runtimeOptions);
                WorkerLoginResponse response = await loginClient.LoginAsync(
                    args.ElementAtOrDefault(loginIndex + 1) ?? string.Empty,
                    primaryLogin: null,
                    existingLogin: state is null ? null : ToLogin(state),
                    stoppingToken);
                // All four fields come from the response and replace any earlier state.
                state = new WorkerNodeState
                {
                    WorkerId = response.WorkerId,
                    ApiToken = response.ApiToken,
                    PoolId = response.PoolId,
                    ApiBaseUrl = response.ApiBaseUrl
                };
            }
            catch (Exception exception) when (exception is InvalidOperationException or HttpRequestException)
            {
                logger.LogError(exception, "Worker login failed.");
                return 1;
            }

            // The state is written only after a successful login, so a failed login leaves the
            // saved state untouched.
            await stateStore.WriteAsync(state, stoppingToken);
            logger.LogInformation("Logged in as worker {WorkerId}.", state.WorkerId);
        }
        else if (state is null)
        {
            logger.LogError("No saved worker state: start the worker once with `login <token>`.");
            return 1;
        }

        // The client uses the saved or fresh state as its login, with no primary login.
        IWorkerApiClientFactory clientFactory = new WorkerApiClientFactory(runtimeOptions);
        publisher.SetTarget(clientFactory.Create(ToLogin(state), primaryLogin: null), state.WorkerId);
        logger.LogInformation("Worker {WorkerId} reports to {ApiBaseUrl}.", state.WorkerId, state.ApiBaseUrl);

        // Runs until the token fires or the host shuts down, then returns 0.
        await host.RunAsync(stoppingToken);
        return 0;
    }

    /// <summary>
    /// Maps the state's ApiToken onto WorkerApiToken; the other three fields keep their names.
    /// </summary>
    private static WorkerDeploymentLogin ToLogin(WorkerNodeState state) => new()
    {
        PoolId = state.PoolId,
        ApiBaseUrl = state.ApiBaseUrl,
        WorkerApiToken = state.ApiToken,
        WorkerId = state.WorkerId
    };

    /// <summary>
    /// A rooted command must exist as that file. A bare name must match a file of exactly that name
    /// in one of PATH's directories, split by the platform separator. An unset PATH gives false.
    /// </summary>
    private static bool IsOnPath(string command) => Path.IsPathRooted(command)
        ? File.Exists(command)
        : (Environment.GetEnvironmentVariable("PATH") ?? string.Empty)
            .Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries)
            .Any(directory => File.Exists(Path.Combine(directory, command)));
}
