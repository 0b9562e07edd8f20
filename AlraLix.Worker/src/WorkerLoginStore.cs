/*
 * Data shapes for deployment logins. These are a stored login as read back, including its primary
 * flag and epoch; an upsert form carrying the writable fields with an optional Id; and the NATS
 * connection settings attached to each. Property initializers give the strings non-null defaults.
 */
using Microsoft.Data.Sqlite;

namespace AlraLix.Worker.Services;

public sealed class WorkerDeploymentLogin
{
    public Guid Id { get; init; }
    public Guid PoolId { get; init; }
    public string PoolDisplayName { get; init; } = string.Empty;
    public string ApiBaseUrl { get; init; } = string.Empty;
    public string WorkerApiToken { get; init; } = string.Empty;
    /// <summary>
    /// Initialized to a new settings object, so Nats is non-null unless null is assigned
    /// explicitly.
    /// </summary>
    public WorkerDeploymentLoginNatsSettings Nats { get; init; } = new();
    /// <summary>
    /// Sent as ExistingWorkerId during bootstrap login and copied into the per-login client
    /// options.
    /// </summary>
    public Guid? WorkerId { get; init; }
    public string Status { get; init; } = "Pending";
    public DateTime? LastHeartbeatAtUtc { get; init; }
    public string LastError { get; init; } = string.Empty;
    public DateTime CreatedAtUtc { get; init; }
    public DateTime UpdatedAtUtc { get; init; }
    public bool IsPrimary { get; init; }
    public long PrimaryEpoch { get; init; }
}

public sealed class WorkerDeploymentLoginUpsert
{
    public Guid? Id { get; init; }
    public Guid PoolId { get; init; }
    public string PoolDisplayName { get; init; } = string.Empty;
    public string ApiBaseUrl { get; init; } = string.Empty;
    public string WorkerApiToken { get; init; } = string.Empty;
    public WorkerDeploymentLoginNatsSettings Nats { get; init; } = new();
    public Guid? WorkerId { get; init; }
    public string Status { get; init; } = "Pending";
    public string LastError { get; init; } = string.Empty;
}

public sealed class WorkerDeploymentLoginNatsSettings
{
    public bool Enabled { get; init; }
    public string Url { get; init; } = string.Empty;
    public string Username { get; init; } = string.Empty;
    public string Password { get; init; } = string.Empty;
    public string Token { get; init; } = string.Empty;
    public string CredentialsFile { get; init; } = string.Empty;
    public string CredentialsContent { get; init; } = string.Empty;
    public string TlsMode { get; init; } = "Auto";
    public string TlsCaFile { get; init; } = string.Empty;
    public string TlsCaPem { get; init; } = string.Empty;
    /// <summary>
    /// Defaults to false, so server certificate verification stays on unless it is explicitly
    /// enabled.
    /// </summary>
    public bool TlsInsecureSkipVerify { get; init; }
    public string StreamName { get; init; } = "PIX_DISPATCH";
    /// <summary>
    /// Both subject templates contain a literal "{workerId}" placeholder.
    /// </summary>
    public string AssignmentSubjectTemplate { get; init; } = "pix.workers.{workerId}.assign";
    public string WorkerControlSubjectTemplate { get; init; } = "pix.workers.{workerId}.control";
}
