// A plain stand-in for the dispatch API, which is not part of this project: a server that commands
// worker machines is not rebuilt. It serves only what the worker calls: it mints one-time login
// tokens, logs workers in with them, and takes, prints and lists each worker's events.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using AlraLix.Contracts.Jobs;
using AlraLix.Contracts.Workers;

namespace AlraLix.Stubs.DispatchApi;

public sealed class DispatchApiStandIn
{
    private readonly ConcurrentDictionary<string, WorkerRegistrationLoginTokenPayload> _unusedLoginTokens = new();
    private readonly ConcurrentDictionary<Guid, string> _apiTokens = new();
    private readonly ConcurrentDictionary<Guid, ConcurrentQueue<JobEventEntryDto>> _events = new();
    private readonly Guid _poolId = Guid.NewGuid();

    public DispatchApiStandIn(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        App = builder.Build();
        App.MapPost("/api/internal/workers/bootstrap/login", Login);
        App.MapPost("/api/internal/workers/{workerId:guid}/events", AppendEvent);
        App.MapGet("/api/internal/workers/{workerId:guid}/events", (Guid workerId) => ListEvents(workerId));
    }

    public WebApplication App { get; }

    public string ApiBaseUrl => App.Urls.First().TrimEnd('/') + "/api";

    public string MintLoginToken()
    {
        WorkerRegistrationLoginTokenPayload payload = new()
        {
            PoolId = _poolId,
            PoolDisplayName = "Stand-in pool",
            ApiBaseUrl = ApiBaseUrl,
            Secret = Convert.ToHexString(RandomNumberGenerator.GetBytes(32))
        };
        string token = "pixworker1_" + Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(payload, JsonSerializerOptions.Web));
        _unusedLoginTokens[token] = payload;
        return token;
    }

    public IReadOnlyList<JobEventEntryDto> ListEvents(Guid workerId)
    {
        return _events.TryGetValue(workerId, out ConcurrentQueue<JobEventEntryDto>? events) ? events.ToArray() : [];
    }

    private IResult Login(WorkerLoginRequest request)
    {
        if (!_unusedLoginTokens.TryRemove(request.RegistrationSecret, out WorkerRegistrationLoginTokenPayload? payload))
        {
            return Results.Unauthorized();
        }

        Guid workerId = request.ExistingWorkerId ?? Guid.NewGuid();
        string apiToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        _apiTokens[workerId] = apiToken;
        Console.WriteLine($"Worker {workerId} ({request.WorkerName}) logged in.");
        return Results.Ok(new WorkerLoginResponse
        {
            PoolId = payload.PoolId,
            PoolDisplayName = payload.PoolDisplayName,
            PrimaryPoolId = request.PrimaryPoolId ?? payload.PoolId,
            ApiBaseUrl = payload.ApiBaseUrl,
            WorkerId = workerId,
            WorkerName = request.WorkerName,
            ApiToken = apiToken
        });
    }

    private IResult AppendEvent(Guid workerId, JobEventEntryDto entry, HttpRequest request)
    {
        if (!_apiTokens.TryGetValue(workerId, out string? apiToken)
            || request.Headers.Authorization.ToString() != "Bearer " + apiToken)
        {
            return Results.Unauthorized();
        }

        _events.GetOrAdd(workerId, _ => new ConcurrentQueue<JobEventEntryDto>()).Enqueue(entry);
        Console.WriteLine($"Worker {workerId} {entry.Source} event [{entry.Level}]: {entry.Message}");
        return Results.Accepted();
    }
}
