/*
 * Lowercase names for where a worker event originates, process or job.
 */
namespace AlraLix.Contracts.Workers;

public static class WorkerEventSources
{
    public const string Process = "process";
    public const string Job = "job";
}
