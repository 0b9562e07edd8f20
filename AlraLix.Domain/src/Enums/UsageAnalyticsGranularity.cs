/*
 * Analytics granularities are Hourly (1) and Daily (2); zero names no member.
 */
namespace AlraLix.Domain.Enums;

public enum UsageAnalyticsGranularity
{
    Hourly = 1,
    Daily = 2,
}
