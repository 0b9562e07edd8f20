namespace AlraLix.Domain.Services;

/// <summary>
/// Capability matching tokens advertised in a worker heartbeat.
///
/// Historically a worker advertised pipeline names such as <c>pix</c>,
/// <c>brick</c> or <c>automatic</c>. A script run, however, is owned and
/// executed by the worker that claimed it; without a script-specific token it
/// was claimable by every worker advertising the generic automatic pipeline,
/// so interleaved runs were inspected by one process and rendered by another.
///
/// Script ownership is identified by <c>script:</c> followed by the immutable
/// pipeline-script version identifier.
/// A worker may still advertise the generic tokens for non-script executor
/// work. Delivering one interleaved work queue therefore requires deterministic
/// executors and immutable script/version identifiers in the job payload;
/// control-plane routing identifiers are not render provenance.
/// </summary>
public static class WorkerCapabilityTokens
{
    /// <summary>
    /// A worker advertising this token accepts every pipeline, including legacy
    /// script work. Use only for protocol/smoke tests, never for production
    /// interleaved script scheduling because the control plane can neither prove
    /// identity/version affinity nor express explicit pipeline mode requirements.
    /// </summary>
    public const string Wildcard = "*";

    /// <summary>
    /// Prefix for a token identifying a single pipeline script/version. The
    /// suffix is the immutable <c>PipelineScriptVersion.Id</c> GUID. GUIDs do
    /// not contain commas, so the existing comma-separated worker capability
    /// list can carry the token unchanged.
    /// </summary>
    public const string ScriptPrefix = "script:";

    /// <summary>
    /// The "D" format gives the hyphenated GUID form with no commas, so the token fits the
    /// comma-separated list.
    /// </summary>
    public static string ForScript(Guid pipelineScriptId)
    {
        return ScriptPrefix + pipelineScriptId.ToString("D");
    }

    /// <summary>
    /// Each token falls into exactly one bucket: wildcard, a parsable script token, or a pipeline
    /// name; "script:" with a bad GUID is kept as a pipeline name.
    /// </summary>
    public static WorkerCapabilitySet Parse(string? value)
    {
        var pipelines = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var scriptIds = new HashSet<Guid>();
        bool allowsAll = false;
        foreach (string token in Split(value))
        {
            // Only the exact "*" counts; any other text containing "*" is kept as a pipeline name.
            if (token == Wildcard)
            {
                allowsAll = true;
            }
            else if (TryParseScriptToken(token, out Guid scriptId))
            {
                scriptIds.Add(scriptId);
            }
            else
            {
                pipelines.Add(token);
            }
        }

        // Sorted output makes the set, and so NormalizeList, stable regardless of advertised
        // order.
        return new WorkerCapabilitySet(
            allowsAll,
            Array.AsReadOnly(pipelines.Order(StringComparer.OrdinalIgnoreCase).ToArray()),
            Array.AsReadOnly(scriptIds.OrderBy(id => id).ToArray()));
    }

    /// <summary>
    /// A script job also matches a worker that advertises its pipeline name, so script ownership is
    /// not enforced when generic tokens are present.
    /// </summary>
    public static bool SupportsJob(string? workerCapabilities, string pipeline, Guid? pipelineScriptId)
    {
        WorkerCapabilitySet capabilities = Parse(workerCapabilities);
        return capabilities.AllowsAll
            || capabilities.Pipelines.Contains(pipeline, StringComparer.OrdinalIgnoreCase)
            || (pipelineScriptId is { } id && capabilities.ScriptIds.Contains(id));
    }

    /// <summary>
    /// Produces a canonical list: wildcard first, then sorted pipelines, then sorted script tokens;
    /// duplicate script GUIDs differing only in case collapse.
    /// </summary>
    public static string NormalizeList(string? value)
    {
        WorkerCapabilitySet capabilities = Parse(value);
        var tokens = new List<string>();
        if (capabilities.AllowsAll) tokens.Add(Wildcard);
        tokens.AddRange(capabilities.Pipelines);
        tokens.AddRange(capabilities.ScriptIds.Select(ForScript));
        return string.Join(",", tokens);
    }

    /// <summary>
    /// Empty and whitespace entries are dropped and duplicates are removed ignoring case, keeping
    /// the first spelling.
    /// </summary>
    public static IReadOnlyList<string> Split(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return Array.Empty<string>();
        return value
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Where(static token => !string.IsNullOrWhiteSpace(token))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }

    public static bool IsScriptToken(string value)
    {
        return TryParseScriptToken(value, out _);
    }

    public static bool TryParseScriptToken(string value, out Guid pipelineScriptId)
    {
        pipelineScriptId = Guid.Empty;
        // The prefix is matched ignoring case, so "SCRIPT:<guid>" also parses as a script token.
        return value.StartsWith(ScriptPrefix, StringComparison.OrdinalIgnoreCase)
               && Guid.TryParse(
                   value[ScriptPrefix.Length..],
                   out pipelineScriptId);
    }
}

public sealed record WorkerCapabilitySet(
    bool AllowsAll,
    IReadOnlyCollection<string> Pipelines,
    IReadOnlyCollection<Guid> ScriptIds);
