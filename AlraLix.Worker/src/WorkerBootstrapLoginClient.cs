/*
 * Exchanges a login token for worker credentials. The token is decoded to find the API base URL,
 * then posted as-is to the bootstrap login endpoint along with this host's name, node, version and
 * primary-pool context. The response must carry a worker id and an API token, or the call throws.
 * Each call uses its own short-lived HttpClient, which is disposed when the call returns.
 */
using System.Net.Http.Json;
using Microsoft.Extensions.Options;
using AlraLix.Contracts.Workers;
using AlraLix.Worker.Options;

namespace AlraLix.Worker.Services;

public sealed class WorkerBootstrapLoginClient : IWorkerBootstrapLoginClient
{
    private readonly WorkerRuntimeOptions _options;
    private readonly bool _configuredAcceptsCrossPoolRequests;

    public WorkerBootstrapLoginClient(IOptions<WorkerRuntimeOptions> options)
    {
        _options = options.Value;
        _configuredAcceptsCrossPoolRequests = _options.AcceptsCrossPoolRequests;
    }

    public async Task<WorkerLoginResponse> LoginAsync(
        string loginToken,
        WorkerDeploymentLogin? primaryLogin,
        WorkerDeploymentLogin? existingLogin,
        CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(loginToken))
        {
            throw new InvalidOperationException("Worker login token is required.");
        }

        // The decoded payload only supplies the API address; the trimmed raw token itself is what
        // the request sends as the registration secret.
        WorkerRegistrationLoginTokenPayload payload = WorkerLoginTokenDecoder.Decode(loginToken);
        if (string.IsNullOrWhiteSpace(payload.ApiBaseUrl))
        {
            throw new InvalidOperationException("Worker login token does not include an API base URL.");
        }

        using HttpClient http = CreateHttpClient();
        http.BaseAddress = new Uri(NormalizeBaseUrl(payload.ApiBaseUrl));
        // True when no primary login exists yet, or when the login being renewed is the primary
        // one; cross-pool acceptance is requested only in those cases.
        bool isPrimaryContinuationLogin = primaryLogin is null
            || (existingLogin is not null && primaryLogin.Id == existingLogin.Id);
        using HttpResponseMessage response = await http.PostAsJsonAsync(
            "internal/workers/bootstrap/login",
            new WorkerLoginRequest
            {
                RegistrationSecret = loginToken.Trim(),
                ExistingWorkerId = existingLogin?.WorkerId,
                PrimaryPoolId = primaryLogin?.PoolId,
                PrimaryPoolDisplayName = primaryLogin?.PoolDisplayName ?? string.Empty,
                AcceptsCrossPoolRequests = isPrimaryContinuationLogin && _configuredAcceptsCrossPoolRequests,
                NodeName = string.IsNullOrWhiteSpace(_options.Node) ? Environment.MachineName : _options.Node,
                WorkerName = string.IsNullOrWhiteSpace(_options.Name) ? Environment.MachineName : _options.Name,
                Version = _options.Version
            },
            cancellationToken);
        // A non-success status throws HttpRequestException before the body is read.
        response.EnsureSuccessStatusCode();

        WorkerLoginResponse? result = await response.Content.ReadFromJsonAsync<WorkerLoginResponse>(cancellationToken);
        // A null body, an empty Guid worker id and a blank API token are all treated alike as an
        // incomplete response.
        if (result is null || result.WorkerId == Guid.Empty || string.IsNullOrWhiteSpace(result.ApiToken))
        {
            throw new InvalidOperationException("Worker login response was incomplete.");
        }

        return result;
    }

    /// <summary>
    /// Without the flag, returns a plain client with default certificate validation; with it,
    /// returns a client whose handler accepts any server certificate. Both clients use a 30-second
    /// timeout.
    /// </summary>
    private HttpClient CreateHttpClient()
    {
        if (!_options.AllowInvalidApiCertificate)
        {
            return new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        }

        HttpClientHandler handler = new()
        {
            ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator
        };
        return new HttpClient(handler)
        {
            Timeout = TimeSpan.FromSeconds(30)
        };
    }

    /// <summary>
    /// Makes the address end in "/api/" exactly once, so that relative paths such as
    /// "internal/workers/..." resolve beneath it. Examples: ".../api//" becomes ".../api/",
    /// ".../API" becomes ".../API/", and ".../v1/" becomes ".../v1/api/".
    /// </summary>
    internal static string NormalizeBaseUrl(string value)
    {
        string trimmed = value.Trim();
        if (trimmed.TrimEnd('/').EndsWith("/api", StringComparison.OrdinalIgnoreCase))
        {
            return trimmed.TrimEnd('/') + "/";
        }

        return trimmed.TrimEnd('/') + "/api/";
    }
}
