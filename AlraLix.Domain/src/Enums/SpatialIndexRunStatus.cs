/*
 * Spatial index run states, from Queued (0) through Failed (3).
 */
namespace AlraLix.Domain.Enums;

public enum SpatialIndexRunStatus
{
    Queued = 0,
    Running = 1,
    Completed = 2,
    Failed = 3,
}
