namespace AlraLix.Domain.Repositories;

/// <summary>
/// A Worker pool identity seed. This type does not generate fallback IDs;
/// callers must provide an explicit seed.
/// </summary>
public readonly record struct WorkerPoolIdentitySeed(
    Guid PoolId,
    string DisplayName,
    Guid? LegacyPoolIdToReplace = null);

/// <summary>
/// The last three counts default to zero when a caller passes only the first four.
/// </summary>
public sealed record WorkerStorageMutationBlockers(
    int ActiveAllocationCount,
    int ActiveCapacityLeaseCount,
    int UnknownMountAllocationCount,
    int UnknownMountCapacityLeaseCount,
    int HeartbeatActiveJobCount = 0,
    int UnknownMountHeartbeatJobCount = 0,
    int RecoverableWorkspaceCount = 0)
{
    /// <summary>
    /// True if any count exceeds zero; zero or negative counts never block.
    /// </summary>
    public bool HasAny =>
        ActiveAllocationCount > 0 ||
        ActiveCapacityLeaseCount > 0 ||
        UnknownMountAllocationCount > 0 ||
        UnknownMountCapacityLeaseCount > 0 ||
        HeartbeatActiveJobCount > 0 ||
        UnknownMountHeartbeatJobCount > 0 ||
        RecoverableWorkspaceCount > 0;
}
