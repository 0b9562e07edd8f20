/*
 * Posts worker events over the HttpClient it receives, setting that client's base address and
 * bearer header once in the constructor. Every event is sent as a JobEventEntryDto to a path
 * relative to that base address.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using AlraLix.Contracts.Jobs;
using AlraLix.Worker.Options;

namespace AlraLix.Worker.Services;

/// <summary>
/// Calls the dispatch API for one login, with that login's API token as bearer.
/// </summary>
public sealed class WorkerApiClient : IWorkerApiClient
{
    private readonly HttpClient _http;

    public WorkerApiClient(HttpClient http, WorkerRuntimeOptions options)
    {
        _http = http;
        // The relative path below resolves against this address under Uri rules, so whether the
        // address ends with "/" decides whether its last segment is kept.
        _http.BaseAddress = new Uri(WorkerBootstrapLoginClient.NormalizeBaseUrl(options.ApiBaseUrl));
        // This changes the HttpClient's default headers, so every request on that client carries
        // this login's token.
        _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", options.Token);
    }

    /// <summary>
    /// Each call makes a new EventId, written as 32 hex digits without hyphens. eventType fills
    /// both Source and EventType.
    /// </summary>
    public async Task AppendWorkerEventAsync(
        Guid workerId,
        string level,
        string message,
        CancellationToken cancellationToken,
        string eventType,
        DateTime occurredAtUtc)
    {
        using HttpResponseMessage response = await _http.PostAsJsonAsync(
            $"internal/workers/{workerId}/events",
            new JobEventEntryDto
            {
                EventId = Guid.NewGuid().ToString("N"),
                OccurredAt = occurredAtUtc,
                Level = level,
                Source = eventType,
                EventType = eventType,
                Message = message
            },
            cancellationToken);
        // A non-success status throws here; the using statement still disposes the response.
        response.EnsureSuccessStatusCode();
    }
}
