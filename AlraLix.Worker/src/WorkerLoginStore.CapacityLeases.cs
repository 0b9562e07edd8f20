/*
 * A lease of SlotCount slots that a requesting login takes from the primary login, optionally for
 * one job. It carries the granted resources as JSON, an expiry time, and a release time that is
 * null until set.
 */
using Microsoft.Data.Sqlite;

namespace AlraLix.Worker.Services;

public sealed class WorkerCapacityLease
{
    public Guid Id { get; init; }
    public Guid RequestingLoginId { get; init; }
    public Guid PrimaryLoginId { get; init; }
    public Guid? RequestedJobId { get; init; }
    public int SlotCount { get; init; }
    public string GrantedResourcesJson { get; init; } = string.Empty;
    public DateTime ExpiresAtUtc { get; init; }
    public DateTime CreatedAtUtc { get; init; }
    public DateTime? ReleasedAtUtc { get; init; }
}
