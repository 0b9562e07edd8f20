/*
 * Usage analytics datasets are numbered from 1, so zero is not a member.
 */
namespace AlraLix.Domain.Enums;

public enum UsageAnalyticsDataset
{
    Auth = 1,
    UserGrowth = 2,
    Storage = 3,
    Jobs = 4,
    Workers = 5,
    Search = 6,
    Bundles = 7,
    BackgroundTasks = 8,
}
