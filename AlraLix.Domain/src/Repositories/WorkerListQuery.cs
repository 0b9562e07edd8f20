/*
 * Carries a paged worker listing request whose derived properties turn raw offset, limit and
 * cutoff into bounded values.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public sealed record WorkerListQuery(
    bool IncludeInactive = false,
    DateTime? InactiveBeforeUtc = null,
    int Offset = 0,
    int Limit = WorkerListQuery.DefaultLimit)
{
    public const int DefaultLimit = 100;
    public const int MaxLimit = 1000;

    public int NormalizedOffset => Math.Max(0, Offset);
    /// <summary>
    /// Zero or negative falls back to 100; anything above 1000, such as 5000, becomes 1000.
    /// </summary>
    public int NormalizedLimit => Math.Clamp(Limit <= 0 ? DefaultLimit : Limit, 1, MaxLimit);
    /// <summary>
    /// Without a cutoff, uses one hour before now, re-read on each access.
    /// </summary>
    public DateTime ResolvedInactiveBeforeUtc => InactiveBeforeUtc ?? DateTime.UtcNow.AddHours(-1);
}
