/*
 * Records that carry a requested change to a worker's storage mount path, and the result of that
 * change, including conflict and blocker counts.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public sealed record WorkerStoragePathMutation(
    WorkerStoragePathMutationKind Kind,
    Guid WorkerId,
    string MountKey,
    string ConfiguredPath,
    bool? IsHeld,
    long? ExpectedVersion,
    Guid? ActorUserId,
    DateTime NowUtc,
    bool BlockWhenActive,
    int? Priority = null);

/// <summary>
/// Path and Error are nullable, so a result can carry neither of them.
/// </summary>
public sealed record WorkerStoragePathMutationResult(
    bool Applied,
    bool Conflict,
    WorkerStorageMutationBlockers Blockers,
    WorkerStoragePath? Path,
    string? Error);
