using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// A page of workers returned by list/search queries.
/// </summary>
public sealed record WorkerListPage(
    IReadOnlyList<Worker> Items,
    int TotalCount,
    int Offset,
    int Limit
);
