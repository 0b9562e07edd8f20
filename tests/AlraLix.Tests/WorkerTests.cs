/*
 * Tests the worker host: option binding, path and container-runtime resolution, login with a
 * persisted state file, forwarding process logs to the API, and per-worker token checks. Each test
 * gets a new local dispatch API, started in InitializeAsync and disposed afterwards, and a state
 * file path of its own. Worker runs go through Program.RunAsync with a runtime name that cannot be
 * found. Startup therefore reports a missing runtime as a process event, and the polling helpers
 * wait for that event.
 */
using AlraLix.Contracts.Jobs;
using AlraLix.Contracts.Workers;
using AlraLix.Stubs.DispatchApi;
using WorkerProgram = AlraLix.Worker.Program;
using AlraLix.Worker.Options;
using AlraLix.Worker.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace AlraLix.Tests;

public sealed class WorkerTests : IAsyncLifetime
{
    /// <summary>
    /// Port 0 lets the OS choose a free port, and the tests read the chosen address from
    /// ApiBaseUrl.
    /// </summary>
    private readonly DispatchApiStandIn _api = new(["--urls", "http://127.0.0.1:0"]);
    /// <summary>
    /// The GUID directory keeps each test's state file apart, so no earlier login state can leak
    /// in.
    /// </summary>
    private readonly string _stateFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "state.json");

    public Task InitializeAsync() => _api.App.StartAsync();

    public async Task DisposeAsync() => await _api.App.DisposeAsync();

    [Fact]
    public void StartUpBindsOptionsAndResolvesPathsAndContainerRuntime()
    {
        // Command-line keys in the "--Worker:Key=value" form land in the "Worker" section that is
        // bound below.
        IConfiguration configuration = new ConfigurationBuilder()
            .AddCommandLine(["--Worker:DataRoot=/srv/pix", "--Worker:TempRoot=/var/lib/pixworker/work", "--Worker:HeartbeatSeconds=15"])
            .Build();
        WorkerRuntimeOptions options = configuration.GetSection("Worker").Get<WorkerRuntimeOptions>()!;

        WorkerDataPaths paths = WorkerDataPathResolver.Resolve(options);

        Assert.Equal(15, options.HeartbeatSeconds);
        // The expected temp root is "/srv/pix/work" even though TempRoot was set elsewhere, so the
        // resolver builds all four paths from DataRoot.
        Assert.Equal(new WorkerDataPaths("/srv/pix", "/srv/pix/work", "/srv/pix/.docker", "/srv/pix/registry-auth.json"), paths);
        // " Auto " is trimmed and matched without regard to case, so the candidate list is used.
        // That list is split on ';' and ','. The later "docker" is dropped as a duplicate of
        // "Docker", and the first spelling is kept.
        IReadOnlyList<string> candidates = ContainerRuntimeResolver.GetCandidateCommands(" Auto ", "podman;Docker,docker");
        Assert.Equal(["podman", "Docker"], candidates);
        Assert.Equal("podman, Docker", ContainerRuntimeResolver.FormatCandidates(candidates));
        // With neither value set, the candidates fall back to docker and then podman.
        Assert.Equal(["docker", "podman"], ContainerRuntimeResolver.GetCandidateCommands("", ""));
        // An explicit command overrides the candidate list completely.
        Assert.Equal(["/usr/bin/podman-remote"], ContainerRuntimeResolver.GetCandidateCommands("/usr/bin/podman-remote", "docker"));
        Assert.Equal("podman", ContainerRuntimeResolver.ResolveKind("/usr/bin/podman-remote"));
        Assert.Equal("auto", ContainerRuntimeResolver.ResolveKind(""));
    }

    [Fact]
    public async Task LoginKeepsTheStateAndASecondStartResumesFromIt()
    {
        // The first run logs in and waits for its missing-runtime event. The second run passes no
        // login arguments, so it must load the saved state. It waits for a total of 2 events
        // because the API keeps the first one.
        WorkerNodeState first = await RunWorkerUntilEventsAsync(1, "login", _api.MintLoginToken());
        WorkerNodeState resumed = await RunWorkerUntilEventsAsync(2);

        Assert.NotEqual(Guid.Empty, first.WorkerId);
        Assert.Equal(first.WorkerId, resumed.WorkerId);
        Assert.Equal(_api.ApiBaseUrl, resumed.ApiBaseUrl);
        IReadOnlyList<JobEventEntryDto> events = _api.ListEvents(first.WorkerId);
        Assert.Equal(2, events.Count);
        Assert.All(events, entry => Assert.Equal(WorkerEventSources.Process, entry.Source));
        Assert.All(events, entry => Assert.Contains("No container runtime found on PATH; tried no-such-runtime", entry.Message));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("   ")]
    [InlineData("pixworker1_***")]
    [InlineData("pixworker1_eyJzZWNyZXQiOiJ1bmtub3duIn0")]
    public async Task ABlankMalformedOrRefusedTokenOrNoStateEndsInAnErrorAndNoState(string? token)
    {
        // The last token decodes but names no API; RefusedToken below gives one the API never minted.
        string[] login = token is null ? [] : ["login", token];

        // Exit code 1 together with no state file shows that a failed login saves nothing. With a
        // null token there is no login and no saved state.
        Assert.Equal(1, await WorkerProgram.RunAsync([.. login, .. WorkerArguments()], CancellationToken.None));
        Assert.False(File.Exists(_stateFilePath));
    }

    [Fact]
    public async Task ATokenTheApiDidNotMintIsRefusedAndNoStateIsSaved()
    {
        // The token is well formed and names the real API, so it fails only because the API never
        // issued this secret, not because it cannot be parsed.
        string token = "pixworker1_" + System.Buffers.Text.Base64Url.EncodeToString(
            System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(new { apiBaseUrl = _api.ApiBaseUrl, secret = "unknown" }));

        Assert.Equal(1, await WorkerProgram.RunAsync(["login", token, .. WorkerArguments()], CancellationToken.None));
        Assert.False(File.Exists(_stateFilePath));
    }

    [Fact]
    public async Task PublisherSendsOnlyWorkerWarningsAndErrorsAsProcessEvents()
    {
        WorkerLoginResponse login = await new WorkerBootstrapLoginClient(Options.Create(new WorkerRuntimeOptions()))
            .LoginAsync(_api.MintLoginToken(), null, null);
        using WorkerProcessLogPublisher publisher = new();
        // This warning is logged before SetTarget. It is expected as the first event, so the
        // publisher must hold it until a target is set.
        publisher.CreateLogger("AlraLix.Worker.Jobs").LogWarning("before the target is set");
        publisher.CreateLogger("AlraLix.Worker.Jobs").LogInformation("information");
        // Of these three, only the first warning arrives: information level, event id 1000 and
        // other categories are all left out.
        publisher.CreateLogger("AlraLix.Worker.Jobs").LogError(new EventId(1000), "event 1000");
        publisher.CreateLogger("Microsoft.Hosting").LogError("another category");

        IWorkerApiClient client = new WorkerApiClientFactory(Options.Create(new WorkerRuntimeOptions()))
            .Create(new WorkerDeploymentLogin { ApiBaseUrl = login.ApiBaseUrl, WorkerApiToken = login.ApiToken, WorkerId = login.WorkerId }, null);
        publisher.SetTarget(client, login.WorkerId);
        // The expected levels show that a critical entry is sent as "error". Its message has the
        // form "category: message", then a newline, then the exception text.
        publisher.CreateLogger("AlraLix.Worker.Jobs").LogCritical(new InvalidOperationException("boom"), "failed");

        IReadOnlyList<JobEventEntryDto> events = await WaitForEventsAsync(login.WorkerId, 2);
        Assert.Equal(["warning", "error"], events.Select(entry => entry.Level));
        Assert.Equal("AlraLix.Worker.Jobs: before the target is set", events[0].Message);
        Assert.StartsWith("AlraLix.Worker.Jobs: failed" + Environment.NewLine + "System.InvalidOperationException: boom", events[1].Message);
        Assert.All(events, entry => Assert.Equal("process", entry.Source));
    }

    [Fact]
    public async Task AnEventWithAnotherWorkersApiTokenIsRefused()
    {
        WorkerBootstrapLoginClient loginClient = new(Options.Create(new WorkerRuntimeOptions()));
        WorkerLoginResponse first = await loginClient.LoginAsync(_api.MintLoginToken(), null, null);
        WorkerLoginResponse second = await loginClient.LoginAsync(_api.MintLoginToken(), null, null);
        // This client pairs the first worker's id with the second worker's token, and the API must
        // reject it and store no event.
        WorkerApiClient client = new(new HttpClient(), new WorkerRuntimeOptions { ApiBaseUrl = first.ApiBaseUrl, Token = second.ApiToken });

        await Assert.ThrowsAsync<HttpRequestException>(() =>
            client.AppendWorkerEventAsync(first.WorkerId, "warning", "text", CancellationToken.None, "process", DateTime.UtcNow));
        Assert.Empty(_api.ListEvents(first.WorkerId));
    }

    private string[] WorkerArguments() =>
        [$"--Worker:StateFilePath={_stateFilePath}", "--Worker:ContainerRuntimeCandidates=no-such-runtime"];

    /// <summary>
    /// Polls every 50 ms, up to 300 times, until the state file exists and the API holds at least
    /// eventCount events for that worker. It then cancels the run and expects exit code 0 from the
    /// stopped worker.
    /// </summary>
    private async Task<WorkerNodeState> RunWorkerUntilEventsAsync(int eventCount, params string[] login)
    {
        using CancellationTokenSource stop = new();
        Task<int> run = WorkerProgram.RunAsync([.. login, .. WorkerArguments()], stop.Token);
        WorkerNodeStateStore store = new(new WorkerRuntimeOptions { StateFilePath = _stateFilePath });
        WorkerNodeState? state = null;
        for (int attempt = 0; attempt < 300 && (state is null || _api.ListEvents(state.WorkerId).Count < eventCount); attempt++)
        {
            await Task.Delay(50);
            state = await store.ReadAsync();
        }

        stop.Cancel();
        Assert.Equal(0, await run);
        return state!;
    }

    private async Task<IReadOnlyList<JobEventEntryDto>> WaitForEventsAsync(Guid workerId, int count)
    {
        // Waits up to 200 × 50 ms. If the count is still short, it returns whatever exists and the
        // caller's assertions report the shortfall.
        for (int attempt = 0; attempt < 200 && _api.ListEvents(workerId).Count < count; attempt++)
        {
            await Task.Delay(50);
        }

        return _api.ListEvents(workerId);
    }
}
