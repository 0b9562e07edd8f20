/*
 * Record of this host's worker instance id, its current primary login and pool (null when none), a
 * primary epoch value, and its timestamps.
 */
using Microsoft.Data.Sqlite;

namespace AlraLix.Worker.Services;

public sealed class WorkerLocalIdentity
{
    public Guid WorkerInstanceId { get; init; }
    public Guid? PrimaryLoginId { get; init; }
    public Guid? PrimaryPoolId { get; init; }
    public long PrimaryEpoch { get; init; }
    public DateTime CreatedAtUtc { get; init; }
    public DateTime UpdatedAtUtc { get; init; }
}
