/*
 * Analytics scope types; Global (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum UsageAnalyticsScopeType
{
    Global = 0,
    Organization = 1,
    Cluster = 2,
    Location = 3,
    User = 4,
}
