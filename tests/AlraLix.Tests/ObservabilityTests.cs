/*
 * Checks that the worker metrics helpers write into the Prometheus default registry under
 * "alralix_"-prefixed names, and that they clean up their inputs. Each test records values for a
 * fresh pipeline label and then exports the whole registry as text. It then searches that text for
 * exact sample lines. The tests show that blank labels are replaced and negative values are
 * clamped to zero.
 */
using AlraLix.Observability;
using Prometheus;

namespace AlraLix.Tests;

public class ObservabilityTests
{
    [Fact]
    public async Task WorkloadMetricsLandInTheDefaultRegistryUnderTheConventionalNames()
    {
        // The registry is shared by the whole process, so a random pipeline label keeps this
        // series apart from other tests; the expected count of 2 only holds because the series
        // starts empty.
        string pipeline = "p" + Guid.NewGuid().ToString("N");

        // A whitespace capability class is stored as "default", and two calls make the counter
        // read 2.
        WorkloadMetrics.RecordJobOperation("enqueue", pipeline, " ", "accepted");
        WorkloadMetrics.RecordJobOperation("enqueue", pipeline, " ", "accepted");
        WorkloadMetrics.ObserveJobLifecycle(pipeline, "gpu", "succeeded", TimeSpan.FromSeconds(3.5));
        WorkloadMetrics.SetWorkerActiveJobs(pipeline, "gpu", 4);

        string text = await ExportAsync();
        Assert.Equal("alralix_job_operations_total", ObservabilityConventions.BuildMetricName("job_operations_total"));
        Assert.Contains($"alralix_job_operations_total{{operation=\"enqueue\",pipeline=\"{pipeline}\",capability_class=\"default\",outcome=\"accepted\"}} 2", text);
        Assert.Contains($"alralix_job_lifecycle_duration_seconds_sum{{pipeline=\"{pipeline}\",capability_class=\"gpu\",outcome=\"succeeded\"}} 3.5", text);
        Assert.Contains($"alralix_worker_active_jobs{{pipeline=\"{pipeline}\",capability_class=\"gpu\"}} 4", text);
    }

    [Fact]
    public async Task BlankLabelsRecordUnknownAndNegativeValuesRecordZero()
    {
        string pipeline = "p" + Guid.NewGuid().ToString("N");

        // The -2.5 s delay adds 0 to the sum, yet the count still goes up to 1, so the observation
        // is clamped rather than dropped.
        WorkloadMetrics.ObserveJobQueueDelay(pipeline, "", TimeSpan.FromSeconds(-2.5));
        WorkloadMetrics.SetWorkerActiveJobs(pipeline, "", -3);
        // A blank operation or outcome becomes "unknown", unlike a blank capability class, which
        // becomes "default".
        WorkloadMetrics.RecordJobOperation("", pipeline, "cpu", "");

        string text = await ExportAsync();
        Assert.Contains($"alralix_job_queue_delay_seconds_sum{{pipeline=\"{pipeline}\",capability_class=\"default\"}} 0", text);
        Assert.Contains($"alralix_job_queue_delay_seconds_count{{pipeline=\"{pipeline}\",capability_class=\"default\"}} 1", text);
        Assert.Contains($"alralix_worker_active_jobs{{pipeline=\"{pipeline}\",capability_class=\"default\"}} 0", text);
        Assert.Contains($"alralix_job_operations_total{{operation=\"unknown\",pipeline=\"{pipeline}\",capability_class=\"cpu\",outcome=\"unknown\"}} 1", text);
    }

    /// <summary>
    /// The assertions match sample lines by substring, so the label order in the exported text must
    /// match the expected strings.
    /// </summary>
    private static async Task<string> ExportAsync()
    {
        using MemoryStream stream = new();
        await Metrics.DefaultRegistry.CollectAndExportAsTextAsync(stream);
        return System.Text.Encoding.UTF8.GetString(stream.ToArray());
    }
}
