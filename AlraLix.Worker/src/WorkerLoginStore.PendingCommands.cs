/*
 * A command queued for one login, made of a type name, a JSON payload, a status that starts as
 * "Pending", and the last error. The claimed and completed times are null until they are set.
 */
using Microsoft.Data.Sqlite;

namespace AlraLix.Worker.Services;

public sealed class WorkerPendingCommand
{
    public Guid Id { get; init; }
    public Guid LoginId { get; init; }
    public string CommandType { get; init; } = string.Empty;
    public string PayloadJson { get; init; } = string.Empty;
    public string Status { get; init; } = "Pending";
    public string LastError { get; init; } = string.Empty;
    public DateTime CreatedAtUtc { get; init; }
    public DateTime? ClaimedAtUtc { get; init; }
    public DateTime? CompletedAtUtc { get; init; }
}
