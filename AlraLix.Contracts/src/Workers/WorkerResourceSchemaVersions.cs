/*
 * Integer schema versions for worker resource reports, numbered upward from one.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Workers;

public static class WorkerResourceSchemaVersions
{
    public const int LegacyScalarScratch = 1;
    public const int MultiMountStorage = 2;
    public const int LocalPipelineCheckpoints = 3;
}
