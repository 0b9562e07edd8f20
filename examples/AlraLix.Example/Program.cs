// Uses the three libraries as their caller, the API server, would.
using AlraLix.Contracts.Workers;
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entitlements;
using AlraLix.Observability;
using Prometheus;

IReadOnlyList<string> exclusions = PipelineCheckpointExclusionPaths.Normalize(["out\\tmp/", "cache", "logs/"]);
Console.WriteLine($"Checkpoint exclusions: {string.Join(", ", exclusions)}");

Console.WriteLine($"Permission catalog snapshot: {PermissionCapabilityCatalog.Current.Snapshot.Sha256}");

PublishedEntitlementVersionPolicy free = PixAtlasFreeEntitlementManifest.BuildPolicy();
Console.WriteLine($"Free tier: {free.PermissionCeilings.Count} permission ceilings, {free.OperationalLimits.Count} operational limits");

Metrics.SuppressDefaultMetrics();
WorkloadMetrics.RecordJobOperation("enqueue", "pix", "default", "accepted");
WorkloadMetrics.ObserveJobQueueDelay("pix", "default", TimeSpan.FromSeconds(4));
WorkloadMetrics.SetWorkerActiveJobs("pix", "default", 2);
using MemoryStream stream = new();
await Metrics.DefaultRegistry.CollectAndExportAsTextAsync(stream);
// The text holds every WorkloadMetrics family; these are the samples just recorded, less the
// histogram buckets.
string text = System.Text.Encoding.UTF8.GetString(stream.ToArray());
foreach (string line in text.Split('\n').Where(line => line.Contains("pipeline=\"pix\"") && !line.Contains("_bucket{")))
{
    Console.WriteLine(line);
}
