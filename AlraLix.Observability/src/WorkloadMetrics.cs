/*
 * Exposes a static set of process-wide Prometheus counters, histograms and gauges covering jobs,
 * workers, checkpoints, search, uploads, background tasks, volume calculations, bundle ZIPs,
 * compute scaling, invitation email and permission propagation. Each metric is created once in a
 * static field initializer, named through ObservabilityConventions.BuildMetricName, and is
 * reachable only through the public Record, Observe, Add and Set methods. Those methods pass
 * free-text label values through NormalizeLabel, which maps blank input to a fallback and trims
 * and truncates to 80 characters, while enum-based labels use the enum name directly. Durations
 * and ages pass through ClampDurationSeconds so negative spans become zero, and gauge values are
 * floored at zero in most setters. Gauge setters overwrite the previous value, so the latest call
 * wins.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Prometheus;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Authorization;

namespace AlraLix.Observability
{
    /// <summary>
    /// Canonical cross-pipeline workload metrics shared by backend services and workers.
    /// Keep labels bounded so dashboards remain low-cardinality and portable across horizontal scale.
    /// </summary>
    public static class WorkloadMetrics
    {
        /// <summary>
        /// Counts one event per RecordJobOperation call; capability_class falls back to "default"
        /// when blank, while the other three labels fall back to "unknown".
        /// </summary>
        private static readonly Counter JobOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("job_operations_total"),
            "Job workflow operations by operation, pipeline, capability class, and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["operation", "pipeline", "capability_class", "outcome"]
            });

        /// <summary>
        /// Twelve buckets doubling from 1 s put the largest finite bound at 2048 s, about 34
        /// minutes; longer delays land only in the implicit +Inf bucket.
        /// </summary>
        private static readonly Histogram JobQueueDelay = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("job_queue_delay_seconds"),
            "Delay between job creation and reservation.",
            new HistogramConfiguration
            {
                LabelNames = ["pipeline", "capability_class"],
                Buckets = Histogram.ExponentialBuckets(1.0, 2.0, 12)
            });

        /// <summary>
        /// Fourteen doubling buckets from 1 s give a top finite bound of 8192 s, roughly 2.3 hours,
        /// for end-to-end job duration.
        /// </summary>
        private static readonly Histogram JobLifecycleDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("job_lifecycle_duration_seconds"),
            "End-to-end job duration from creation to completion/failure.",
            new HistogramConfiguration
            {
                LabelNames = ["pipeline", "capability_class", "outcome"],
                Buckets = Histogram.ExponentialBuckets(1.0, 2.0, 14)
            });

        /// <summary>
        /// Incremented by RecordRuntimeLogArchive with both labels normalized, so a blank source or
        /// outcome reads as "unknown".
        /// </summary>
        private static readonly Counter JobRuntimeLogArchiveOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("job_runtime_log_archive_operations_total"),
            "Runtime log archive operations by source and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["source", "outcome"]
            });

        /// <summary>
        /// Incremented once per RecordWorkerEvent call; all four labels fall back to "unknown" when
        /// blank.
        /// </summary>
        private static readonly Counter WorkerEvents = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("worker_events_total"),
            "Worker lifecycle events by event, kind, provider, and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["event", "kind", "provider", "outcome"]
            });

        /// <summary>
        /// Holds the last count set per pipeline and capability class; SetWorkerActiveJobs
        /// overwrites rather than adds, and a negative count is stored as zero.
        /// </summary>
        private static readonly Gauge WorkerActiveJobs = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("worker_active_jobs"),
            "Active job count reported by each worker process dimension.",
            new GaugeConfiguration
            {
                LabelNames = ["pipeline", "capability_class"]
            });

        /// <summary>
        /// Fed by RecordPipelineCheckpointOperation, separately from the creation-duration
        /// histogram that ObservePipelineCheckpointCreation feeds.
        /// </summary>
        private static readonly Counter PipelineCheckpointOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("pipeline_checkpoint_operations_total"),
            "Pipeline checkpoint operations by operation and bounded outcome.",
            new CounterConfiguration
            {
                LabelNames = ["operation", "outcome"]
            });

        /// <summary>
        /// Fifteen doubling buckets from 1 s reach 16384 s, about 4.5 hours, at the top finite
        /// bound.
        /// </summary>
        private static readonly Histogram PipelineCheckpointCreationDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("pipeline_checkpoint_creation_duration_seconds"),
            "Duration of worker-local checkpoint archive creation.",
            new HistogramConfiguration
            {
                LabelNames = ["outcome"],
                Buckets = Histogram.ExponentialBuckets(1.0, 2.0, 15)
            });

        /// <summary>
        /// Unlabelled, so ratios from every outcome share one series. Twenty linear buckets step by
        /// 0.05 from 0.05 up to 1.0, matching the 0 to 1 clamp applied before each observation.
        /// </summary>
        private static readonly Histogram PipelineCheckpointCompressionRatio = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("pipeline_checkpoint_compression_ratio"),
            "Compressed checkpoint bytes divided by expanded source bytes.",
            new HistogramConfiguration
            {
                Buckets = Histogram.LinearBuckets(start: 0.05, width: 0.05, count: 20)
            });

        /// <summary>
        /// Only the three states written by SetPipelineCheckpointStorage, retained, staging and
        /// restoring, ever appear as values of the state label.
        /// </summary>
        private static readonly Gauge PipelineCheckpointStorageBytes = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("pipeline_checkpoint_storage_bytes"),
            "Worker-local checkpoint bytes by retained or transient state.",
            new GaugeConfiguration
            {
                LabelNames = ["state"]
            });

        /// <summary>
        /// Paired with SearchOperationDuration; RecordSearchOperation writes both with the same
        /// normalized operation and outcome.
        /// </summary>
        private static readonly Counter SearchOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("search_operations_total"),
            "Search operations by operation and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["operation", "outcome"]
            });

        /// <summary>
        /// Fourteen doubling buckets from 5 ms reach 40.96 s, a much finer scale than the job
        /// histograms.
        /// </summary>
        private static readonly Histogram SearchOperationDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("search_operation_duration_seconds"),
            "Search operation duration by operation and outcome.",
            new HistogramConfiguration
            {
                LabelNames = ["operation", "outcome"],
                Buckets = Histogram.ExponentialBuckets(0.005, 2.0, 14)
            });

        /// <summary>
        /// Shares its three labels with the duration and count histograms below, so all three
        /// series for one reconciliation line up label for label.
        /// </summary>
        private static readonly Counter UploadFileReconciliationOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("upload_file_reconciliation_operations_total"),
            "Upload-session file reconciliation operations by mode, upload kind, and bounded outcome.",
            new CounterConfiguration
            {
                LabelNames = ["mode", "kind", "outcome"]
            });

        /// <summary>
        /// Fourteen buckets double from 10 ms up to 81.92 s.
        /// </summary>
        private static readonly Histogram UploadFileReconciliationDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("upload_file_reconciliation_duration_seconds"),
            "Upload-session file reconciliation duration by mode, upload kind, and bounded outcome.",
            new HistogramConfiguration
            {
                LabelNames = ["mode", "kind", "outcome"],
                Buckets = Histogram.ExponentialBuckets(0.01, 2.0, 14)
            });

        /// <summary>
        /// Explicit bounds from 1 to 1000 files rather than a generated series; negative file
        /// counts are observed as zero and counts above 1000 fall only into +Inf.
        /// </summary>
        private static readonly Histogram UploadFileReconciliationCount = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("upload_file_reconciliation_count"),
            "Number of files requested in one upload-session reconciliation operation.",
            new HistogramConfiguration
            {
                LabelNames = ["mode", "kind", "outcome"],
                Buckets = [1, 2, 5, 10, 20, 50, 100, 250, 500, 1_000]
            });

        /// <summary>
        /// Added to in bulk by AddSearchResults, which skips zero or negative counts because a
        /// counter can only increase.
        /// </summary>
        private static readonly Counter SearchResults = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("search_results_total"),
            "Search results produced by operation and result type.",
            new CounterConfiguration
            {
                LabelNames = ["operation", "result_type"]
            });

        /// <summary>
        /// Incremented once per RecordSearchInteraction call with both labels normalized.
        /// </summary>
        private static readonly Counter SearchInteractions = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("search_interactions_total"),
            "Search interaction events by action and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["action", "outcome"]
            });

        /// <summary>
        /// The task_type label is the BackgroundTaskType enum name and is not passed through
        /// NormalizeLabel, so its values come only from the enum.
        /// </summary>
        private static readonly Counter BackgroundTaskRuns = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("background_task_runs_total"),
            "Background task executions by task type and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["task_type", "outcome"]
            });

        /// <summary>
        /// Fourteen doubling buckets from 50 ms reach 409.6 s.
        /// </summary>
        private static readonly Histogram BackgroundTaskDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("background_task_duration_seconds"),
            "Background task execution duration by task type and outcome.",
            new HistogramConfiguration
            {
                LabelNames = ["task_type", "outcome"],
                Buckets = Histogram.ExponentialBuckets(0.05, 2.0, 14)
            });

        /// <summary>
        /// Overwritten on every SetBackgroundTaskCandidateCount call, so each task type shows only
        /// its latest poll.
        /// </summary>
        private static readonly Gauge BackgroundTaskCandidates = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("background_task_candidates"),
            "Current pending/stale-running candidate tasks by task type during the latest poll.",
            new GaugeConfiguration
            {
                LabelNames = ["task_type"]
            });

        /// <summary>
        /// diagnostic_code is "none" when no code is supplied, and current_result is one of
        /// current, historical or not_applicable, as derived in RecordVolumeCalculation.
        /// </summary>
        private static readonly Counter VolumeCalculationOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("volume_calculation_operations_total"),
            "Annotation volume calculation outcomes by status, validation code, and current-result disposition.",
            new CounterConfiguration
            {
                LabelNames = ["status", "diagnostic_code", "current_result"]
            });

        /// <summary>
        /// Unlabelled; sixteen doubling buckets from 0.1 s reach 3276.8 s.
        /// </summary>
        private static readonly Histogram VolumeCalculationQueueDelay = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_calculation_queue_delay_seconds"),
            "Delay between annotation volume calculation queueing and processing start.",
            new HistogramConfiguration { Buckets = Histogram.ExponentialBuckets(0.1, 2.0, 16) });

        /// <summary>
        /// Labelled only by the status enum name; sixteen buckets run from 50 ms to 1638.4 s.
        /// </summary>
        private static readonly Histogram VolumeCalculationDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_calculation_duration_seconds"),
            "Annotation volume calculation processing duration by terminal status.",
            new HistogramConfiguration
            {
                LabelNames = ["status"],
                Buckets = Histogram.ExponentialBuckets(0.05, 2.0, 16)
            });

        /// <summary>
        /// Buckets quadruple from 1 KiB over ten bounds, so the top finite bound is 1024 × 4^9
        /// bytes, which is 256 MiB; encoding is either compressed or uncompressed.
        /// </summary>
        private static readonly Histogram VolumeCalculationInputSize = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_calculation_input_size_bytes"),
            "Compressed and uncompressed annotation volume input sizes.",
            new HistogramConfiguration
            {
                LabelNames = ["encoding"],
                Buckets = Histogram.ExponentialBuckets(1024, 4.0, 10)
            });

        /// <summary>
        /// Buckets quadruple from 16 to 16 × 4^8 = 1,048,576 elements; the element label is either
        /// vertices or triangles.
        /// </summary>
        private static readonly Histogram VolumeCalculationGeometryCount = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_calculation_geometry_count"),
            "Vertex and triangle counts read for annotation volume calculations.",
            new HistogramConfiguration
            {
                LabelNames = ["element"],
                Buckets = Histogram.ExponentialBuckets(16, 4.0, 9)
            });

        /// <summary>
        /// Unlabelled gauge holding the last count passed to SetVolumeLaneActive, floored at zero.
        /// </summary>
        private static readonly Gauge VolumeLaneActive = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("volume_lane_active"),
            "Volume calculations admitted by this BackgroundJobs instance.");
        /// <summary>
        /// One increment per RecordVolumeLaneAdmission call, keyed only by the normalized outcome.
        /// </summary>
        private static readonly Counter VolumeLaneAdmissions = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("volume_lane_admissions_total"),
            "Volume lane admission attempts by bounded outcome.",
            new CounterConfiguration { LabelNames = ["outcome"] });
        /// <summary>
        /// set is candidate or selected; buckets double from 1 to 8192 chunks.
        /// </summary>
        private static readonly Histogram IndexedVolumeChunkCount = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_indexed_chunk_count"),
            "Candidate and selected indexed geometry chunks per volume calculation.",
            new HistogramConfiguration { LabelNames = ["set"], Buckets = Histogram.ExponentialBuckets(1, 2.0, 14) });
        /// <summary>
        /// set is candidate, selected or read; buckets quadruple from 1 KiB to 1024 × 4^11 bytes,
        /// which is 4 GiB.
        /// </summary>
        private static readonly Histogram IndexedVolumeGeometryBytes = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_indexed_geometry_bytes"),
            "Candidate, selected, and read indexed geometry sidecar bytes per volume calculation.",
            new HistogramConfiguration { LabelNames = ["set"], Buckets = Histogram.ExponentialBuckets(1024, 4.0, 12) });
        /// <summary>
        /// Shared by RecordIndexedVolumeSelection, which writes the two triangle labels for
        /// candidate and selected, and RecordIndexedVolumeSurface, which writes eight surface and
        /// sample labels; buckets quadruple from 1 to 4^11 = 4,194,304.
        /// </summary>
        private static readonly Histogram IndexedVolumeGeometryElements = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_indexed_geometry_elements"),
            "Indexed source, relevant, and canonical surface geometry counts.",
            new HistogramConfiguration { LabelNames = ["element"], Buckets = Histogram.ExponentialBuckets(1, 4.0, 12) });
        /// <summary>
        /// Counts per stage and outcome, while IndexedVolumeStageDuration keeps only the stage
        /// label, so durations of successful and failed runs of one stage share a series.
        /// </summary>
        private static readonly Counter IndexedVolumePreparationOutcomes = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("volume_indexed_preparation_outcomes_total"),
            "Indexed volume preparation stages by bounded outcome or capacity reason.",
            new CounterConfiguration { LabelNames = ["stage", "outcome"] });
        /// <summary>
        /// Eighteen doubling buckets from 10 ms reach 1310.72 s.
        /// </summary>
        private static readonly Histogram IndexedVolumeStageDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("volume_indexed_stage_duration_seconds"),
            "Indexed volume preparation and evidence stage duration.",
            new HistogramConfiguration { LabelNames = ["stage"], Buckets = Histogram.ExponentialBuckets(0.01, 2.0, 18) });
        /// <summary>
        /// Added to by RecordVolumeInputCleanup, which takes a batch count and ignores counts of
        /// zero or below.
        /// </summary>
        private static readonly Counter VolumeInputCleanupOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("volume_input_cleanup_operations_total"),
            "Finalized orphan annotation volume input cleanup attempts by outcome.",
            new CounterConfiguration { LabelNames = ["outcome"] });

        /// <summary>
        /// Incremented on every RecordBundleZipOperation call, whether or not a file count or
        /// archive size is supplied.
        /// </summary>
        private static readonly Counter BundleZipOperations = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("bundle_zip_operations_total"),
            "Bundle ZIP operations by operation and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["operation", "outcome"]
            });

        /// <summary>
        /// Sixteen doubling buckets from 0.1 s reach 3276.8 s.
        /// </summary>
        private static readonly Histogram BundleZipDuration = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("bundle_zip_duration_seconds"),
            "Bundle ZIP operation duration by operation and outcome.",
            new HistogramConfiguration
            {
                LabelNames = ["operation", "outcome"],
                Buckets = Histogram.ExponentialBuckets(0.1, 2.0, 16)
            });

        /// <summary>
        /// Observed only when a positive size is supplied; buckets quadruple from 1 KiB to 256 MiB,
        /// and the labels omit outcome.
        /// </summary>
        private static readonly Histogram BundleZipArchiveSize = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("bundle_zip_archive_size_bytes"),
            "Prepared bundle ZIP archive sizes in bytes.",
            new HistogramConfiguration
            {
                LabelNames = ["operation"],
                Buckets = Histogram.ExponentialBuckets(1024, 4.0, 10)
            });

        /// <summary>
        /// A running total of files rather than a per-archive distribution: each call adds its
        /// whole positive file count at once.
        /// </summary>
        private static readonly Counter BundleZipFilesProcessed = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("bundle_zip_files_processed_total"),
            "Number of files included in prepared bundle ZIP archives.",
            new CounterConfiguration
            {
                LabelNames = ["operation"]
            });

        /// <summary>
        /// The provider label is the WorkerProvider enum name; capability_class falls back to
        /// "default" when blank.
        /// </summary>
        private static readonly Counter ComputeProvisioningRequests = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("compute_provisioning_requests_total"),
            "Compute provisioning requests by provider, capability class, and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["provider", "capability_class", "outcome"]
            });

        /// <summary>
        /// Uses the same three labels as ComputeProvisioningRequests, for scale-down requests.
        /// </summary>
        private static readonly Counter ComputeScaleDownRequests = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("compute_scale_down_requests_total"),
            "Compute scale-down requests by provider, capability class, and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["provider", "capability_class", "outcome"]
            });

        /// <summary>
        /// Unlabelled gauge set to the queued-job count passed in by the caller, floored at zero.
        /// </summary>
        private static readonly Gauge ComputeQueuedJobs = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("compute_queued_jobs"),
            "Queued jobs seen by the latest compute orchestration scan.");

        /// <summary>
        /// Per-provider gauge overwritten by each SetComputeActiveProvisioningRequests call.
        /// </summary>
        private static readonly Gauge ComputeActiveProvisioningRequests = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("compute_active_provisioning_requests"),
            "Active provisioning requests by provider during the latest compute orchestration scan.",
            new GaugeConfiguration
            {
                LabelNames = ["provider"]
            });

        /// <summary>
        /// dimension falls back to "none" rather than "unknown", so a blank dimension reads
        /// differently from the other blank labels.
        /// </summary>
        private static readonly Counter ResourceLearningEvents = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("resource_learning_events_total"),
            "Resource learning events by event, pipeline, dimension, and outcome.",
            new CounterConfiguration
            {
                LabelNames = ["event", "pipeline", "dimension", "outcome"]
            });

        /// <summary>
        /// Every delivery outcome is counted here; outcomes exactly equal to retry or dead_letter
        /// are also counted in the two unlabelled counters that follow.
        /// </summary>
        private static readonly Counter PermissionOutboxDeliveries = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("permission_outbox_deliveries_total"),
            "Permission-change outbox delivery attempts by terminal iteration outcome.",
            new CounterConfiguration { LabelNames = ["outcome"] });
        /// <summary>
        /// Incremented only from RecordPermissionOutboxDelivery when the normalized outcome is
        /// exactly "retry".
        /// </summary>
        private static readonly Counter PermissionOutboxRetries = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("permission_outbox_retries_total"),
            "Permission-change outbox delivery attempts scheduled for retry.");
        /// <summary>
        /// Incremented only from RecordPermissionOutboxDelivery when the normalized outcome is
        /// exactly "dead_letter".
        /// </summary>
        private static readonly Counter PermissionOutboxDeadLetters = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("permission_outbox_dead_letters_total"),
            "Permission-change outbox entries moved to dead-letter state.");
        /// <summary>
        /// Twelve buckets double from 1 s to 2048 s.
        /// </summary>
        private static readonly Histogram PermissionOutboxDeliveryAge = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("permission_outbox_delivery_age_seconds"),
            "Age from committed permission change to delivery attempt outcome.",
            new HistogramConfiguration { LabelNames = ["outcome"], Buckets = Histogram.ExponentialBuckets(1, 2.0, 12) });
        /// <summary>
        /// Incremented once per RecordInvitationEmailDelivery call, keyed by the normalized
        /// outcome.
        /// </summary>
        private static readonly Counter InvitationEmailDeliveries = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("organization_invitation_email_deliveries_total"),
            "Organization invitation email delivery outcomes.",
            new CounterConfiguration { LabelNames = ["outcome"] });
        /// <summary>
        /// Fifteen doubling buckets from 1 s reach 16384 s.
        /// </summary>
        private static readonly Histogram InvitationEmailDeliveryAge = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("organization_invitation_email_delivery_age_seconds"),
            "Age of organization invitation email deliveries when an outcome is recorded.",
            new HistogramConfiguration { LabelNames = ["outcome"], Buckets = Histogram.ExponentialBuckets(1, 2.0, 15) });
        /// <summary>
        /// Set from the snapshot for every PermissionChangeOutboxStatus value, so statuses absent
        /// from the snapshot read zero instead of keeping an old value.
        /// </summary>
        private static readonly Gauge PermissionOutboxEntries = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_outbox_entries"),
            "Current permission-change outbox entries by durable status.",
            new GaugeConfiguration { LabelNames = ["status"] });
        /// <summary>
        /// Set from the snapshot's ScheduledRetryCount, floored at zero.
        /// </summary>
        private static readonly Gauge PermissionOutboxScheduledRetries = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_outbox_scheduled_retries"),
            "Current permission-change outbox entries waiting after at least one failed attempt.");
        /// <summary>
        /// Zero when the snapshot has no unpublished entry, since AgeSeconds returns 0 for a null
        /// timestamp.
        /// </summary>
        private static readonly Gauge PermissionOutboxOldestUnpublishedAge = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_outbox_oldest_unpublished_age_seconds"),
            "Age of the oldest permission-change outbox entry not durably published.");
        /// <summary>
        /// Fourteen doubling buckets from 0.25 s reach 2048 s; the terminal convergence histogram
        /// uses the identical scale, so the two can be compared bucket for bucket.
        /// </summary>
        private static readonly Histogram PermissionProjectionInvalidationLag = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("permission_projection_invalidation_lag_seconds"),
            "Lag from committed permission change to durable surface invalidation.",
            new HistogramConfiguration { LabelNames = ["surface"], Buckets = Histogram.ExponentialBuckets(0.25, 2.0, 14) });
        private static readonly Histogram PermissionProjectionTerminalConvergenceLag = Prometheus.Metrics.CreateHistogram(
            ObservabilityConventions.BuildMetricName("permission_projection_terminal_convergence_lag_seconds"),
            "Lag from committed permission change to terminal convergence in an externally owned projection.",
            new HistogramConfiguration { LabelNames = ["surface"], Buckets = Histogram.ExponentialBuckets(0.25, 2.0, 14) });
        /// <summary>
        /// objective is revocation or propagation; one invalidation can increment both when its lag
        /// exceeds both limits.
        /// </summary>
        private static readonly Counter PermissionProjectionSlaBreaches = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("permission_projection_sla_breaches_total"),
            "Durable permission-projection invalidations completed outside a configured objective.",
            new CounterConfiguration { LabelNames = ["surface", "objective"] });
        private static readonly Counter PermissionProjectionTerminalConvergenceSlaBreaches = Prometheus.Metrics.CreateCounter(
            ObservabilityConventions.BuildMetricName("permission_projection_terminal_convergence_sla_breaches_total"),
            "External permission-projection convergence completed outside a configured objective.",
            new CounterConfiguration { LabelNames = ["surface", "objective"] });
        /// <summary>
        /// Rewritten for every PermissionProjectionSurface on each snapshot, with missing surfaces
        /// set to zero.
        /// </summary>
        private static readonly Gauge PermissionProjectionStaleEvents = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_projection_stale_events"),
            "Current outbox events awaiting durable invalidation, or terminal convergence for external surfaces, by surface.",
            new GaugeConfiguration { LabelNames = ["surface"] });
        private static readonly Gauge PermissionProjectionOldestStaleAge = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_projection_oldest_stale_age_seconds"),
            "Age of the oldest event awaiting durable invalidation or terminal external convergence by projection surface.",
            new GaugeConfiguration { LabelNames = ["surface"] });
        /// <summary>
        /// Holds 1 or 0 per surface and objective, recomputed on each snapshot from the oldest
        /// stale age.
        /// </summary>
        private static readonly Gauge PermissionProjectionSlaBreached = Prometheus.Metrics.CreateGauge(
            ObservabilityConventions.BuildMetricName("permission_projection_sla_breached"),
            "Whether the current oldest stale event exceeds a configured projection objective.",
            new GaugeConfiguration { LabelNames = ["surface", "objective"] });

        /// <summary>
        /// Normalizes each label before incrementing, so blank values collapse to a fallback and
        /// long ones are cut at 80 characters, bounding the number of series.
        /// </summary>
        public static void RecordJobOperation(
            string operation,
            string pipeline,
            string capabilityClass,
            string outcome)
        {
            JobOperations
                .WithLabels(
                    NormalizeLabel(operation),
                    NormalizeLabel(pipeline),
                    NormalizeLabel(capabilityClass, fallback: "default"),
                    NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// A negative delay is observed as 0 s rather than rejected, so the call never fails on
        /// out-of-order timestamps.
        /// </summary>
        public static void ObserveJobQueueDelay(
            string pipeline,
            string capabilityClass,
            TimeSpan delay)
        {
            JobQueueDelay
                .WithLabels(
                    NormalizeLabel(pipeline),
                    NormalizeLabel(capabilityClass, fallback: "default"))
                .Observe(ClampDurationSeconds(delay));
        }

        /// <summary>
        /// Example: a job lasting 5 minutes yields 300 s, counted in the le=512 bucket and every
        /// larger one.
        /// </summary>
        public static void ObserveJobLifecycle(
            string pipeline,
            string capabilityClass,
            string outcome,
            TimeSpan duration)
        {
            JobLifecycleDuration
                .WithLabels(
                    NormalizeLabel(pipeline),
                    NormalizeLabel(capabilityClass, fallback: "default"),
                    NormalizeLabel(outcome))
                .Observe(ClampDurationSeconds(duration));
        }

        /// <summary>
        /// Both labels are normalized, so a blank source or outcome is recorded as "unknown".
        /// </summary>
        public static void RecordRuntimeLogArchive(string source, string outcome)
        {
            JobRuntimeLogArchiveOperations
                .WithLabels(NormalizeLabel(source), NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// All four labels fall back to "unknown"; the provider here is a free-text string, unlike
        /// the compute methods, which take the WorkerProvider enum.
        /// </summary>
        public static void RecordWorkerEvent(
            string eventName,
            string kind,
            string provider,
            string outcome)
        {
            WorkerEvents
                .WithLabels(
                    NormalizeLabel(eventName),
                    NormalizeLabel(kind),
                    NormalizeLabel(provider),
                    NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// Math.Max turns a negative count into 0; the value replaces the previous one for that
        /// pipeline and capability class pair.
        /// </summary>
        public static void SetWorkerActiveJobs(
            string pipeline,
            string capabilityClass,
            int count)
        {
            WorkerActiveJobs
                .WithLabels(
                    NormalizeLabel(pipeline),
                    NormalizeLabel(capabilityClass, fallback: "default"))
                .Set(Math.Max(0, count));
        }

        /// <summary>
        /// Counts one operation; timing for checkpoint creation is recorded separately through
        /// ObservePipelineCheckpointCreation.
        /// </summary>
        public static void RecordPipelineCheckpointOperation(
            string operation,
            string outcome)
        {
            PipelineCheckpointOperations
                .WithLabels(NormalizeLabel(operation), NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// Duration is always recorded, but the compression ratio is recorded only when the byte
        /// counts allow a meaningful division.
        /// </summary>
        public static void ObservePipelineCheckpointCreation(
            string outcome,
            TimeSpan duration,
            long uncompressedBytes = 0,
            long compressedBytes = 0)
        {
            PipelineCheckpointCreationDuration
                .WithLabels(NormalizeLabel(outcome))
                .Observe(ClampDurationSeconds(duration));

            // The uncompressed check prevents division by zero, so the default arguments of 0
            // record no ratio. Example: 300 compressed over 1000 uncompressed gives 0.3; a
            // compressed size larger than its source, say 1200 over 1000, is clamped to 1.
            if (uncompressedBytes > 0 && compressedBytes >= 0)
            {
                PipelineCheckpointCompressionRatio.Observe(Math.Clamp(
                    compressedBytes / (double)uncompressedBytes,
                    0,
                    1));
            }
        }

        /// <summary>
        /// Writes all three states in one call so the gauges describe the same moment; negative
        /// byte counts become 0.
        /// </summary>
        public static void SetPipelineCheckpointStorage(
            long retainedBytes,
            long stagingBytes,
            long restoringBytes)
        {
            PipelineCheckpointStorageBytes
                .WithLabels("retained")
                .Set(Math.Max(0, retainedBytes));
            PipelineCheckpointStorageBytes
                .WithLabels("staging")
                .Set(Math.Max(0, stagingBytes));
            PipelineCheckpointStorageBytes
                .WithLabels("restoring")
                .Set(Math.Max(0, restoringBytes));
        }

        /// <summary>
        /// Labels are normalized once per metric; the results are identical, so the counter and
        /// histogram series match.
        /// </summary>
        public static void RecordSearchOperation(
            string operation,
            string outcome,
            TimeSpan duration)
        {
            SearchOperations
                .WithLabels(NormalizeLabel(operation), NormalizeLabel(outcome))
                .Inc();

            SearchOperationDuration
                .WithLabels(NormalizeLabel(operation), NormalizeLabel(outcome))
                .Observe(ClampDurationSeconds(duration));
        }

        public static void AddSearchResults(
            string operation,
            string resultType,
            int count)
        {
            // Zero adds nothing and a negative amount cannot be applied to a counter, so both
            // cases return before touching the metric.
            if (count <= 0)
            {
                return;
            }

            SearchResults
                .WithLabels(NormalizeLabel(operation), NormalizeLabel(resultType))
                .Inc(count);
        }

        public static void RecordSearchInteraction(
            string action,
            string outcome)
        {
            SearchInteractions
                .WithLabels(NormalizeLabel(action), NormalizeLabel(outcome))
                .Inc();
        }


        public static void RecordUploadFileReconciliation(
            string mode,
            ObjectUploadKind kind,
            string outcome,
            int fileCount,
            TimeSpan duration)
        {
            // Each label is normalized once and reused, so the counter, duration histogram and
            // file-count histogram share exactly the same series.
            var normalizedMode = NormalizeLabel(mode);
            var normalizedKind = NormalizeLabel(kind.ToString());
            var normalizedOutcome = NormalizeLabel(outcome);

            UploadFileReconciliationOperations
                .WithLabels(normalizedMode, normalizedKind, normalizedOutcome)
                .Inc();
            UploadFileReconciliationDuration
                .WithLabels(normalizedMode, normalizedKind, normalizedOutcome)
                .Observe(ClampDurationSeconds(duration));
            // fileCount goes into a histogram, so each call contributes one observation of its
            // batch size; a negative count becomes 0.
            UploadFileReconciliationCount
                .WithLabels(normalizedMode, normalizedKind, normalizedOutcome)
                .Observe(Math.Max(0, fileCount));
        }

        public static void RecordBackgroundTaskExecution(
            BackgroundTaskType taskType,
            string outcome,
            TimeSpan duration)
        {
            // The enum name is used as the label directly, without NormalizeLabel, for both the
            // run counter and the duration histogram.
            var taskTypeLabel = taskType.ToString();

            BackgroundTaskRuns
                .WithLabels(taskTypeLabel, NormalizeLabel(outcome))
                .Inc();

            BackgroundTaskDuration
                .WithLabels(taskTypeLabel, NormalizeLabel(outcome))
                .Observe(ClampDurationSeconds(duration));
        }

        /// <summary>
        /// Overwrites the candidate gauge for this task type; a negative count becomes 0.
        /// </summary>
        public static void SetBackgroundTaskCandidateCount(
            BackgroundTaskType taskType,
            int count)
        {
            BackgroundTaskCandidates
                .WithLabels(taskType.ToString())
                .Set(Math.Max(0, count));
        }

        /// <summary>
        /// Replaces the lane's active count; a negative count becomes 0.
        /// </summary>
        public static void SetVolumeLaneActive(int count)
            => VolumeLaneActive.Set(Math.Max(0, count));

        /// <summary>
        /// A blank outcome is recorded as "unknown".
        /// </summary>
        public static void RecordVolumeLaneAdmission(string outcome)
            => VolumeLaneAdmissions.WithLabels(NormalizeLabel(outcome)).Inc();

        /// <summary>
        /// Records one indexed selection as seven observations, each floored at zero, across the
        /// chunk, byte and element histograms under fixed label values.
        /// </summary>
        public static void RecordIndexedVolumeSelection(
            int candidateChunks,
            int selectedChunks,
            long candidateBytes,
            long selectedBytes,
            long readBytes,
            int candidateTriangles,
            int selectedTriangles)
        {
            IndexedVolumeChunkCount.WithLabels("candidate")
                .Observe(Math.Max(0, candidateChunks));
            IndexedVolumeChunkCount.WithLabels("selected")
                .Observe(Math.Max(0, selectedChunks));
            IndexedVolumeGeometryBytes.WithLabels("candidate")
                .Observe(Math.Max(0, candidateBytes));
            IndexedVolumeGeometryBytes.WithLabels("selected")
                .Observe(Math.Max(0, selectedBytes));
            IndexedVolumeGeometryBytes.WithLabels("read")
                .Observe(Math.Max(0, readBytes));
            IndexedVolumeGeometryElements.WithLabels("candidate_triangles")
                .Observe(Math.Max(0, candidateTriangles));
            IndexedVolumeGeometryElements.WithLabels("selected_triangles")
                .Observe(Math.Max(0, selectedTriangles));
        }

        /// <summary>
        /// Writes eight fixed element labels into the same histogram that
        /// RecordIndexedVolumeSelection uses, so every element value there is a string literal in
        /// this class; each count is floored at zero.
        /// </summary>
        public static void RecordIndexedVolumeSurface(
            int sourceTriangles,
            int relevantTriangles,
            int surfaceVertices,
            int surfaceTriangles,
            int exactSamples,
            int seamSamples,
            int interpolatedSamples,
            int missingSamples)
        {
            IndexedVolumeGeometryElements.WithLabels("source_triangles")
                .Observe(Math.Max(0, sourceTriangles));
            IndexedVolumeGeometryElements.WithLabels("relevant_triangles")
                .Observe(Math.Max(0, relevantTriangles));
            IndexedVolumeGeometryElements.WithLabels("surface_vertices")
                .Observe(Math.Max(0, surfaceVertices));
            IndexedVolumeGeometryElements.WithLabels("surface_triangles")
                .Observe(Math.Max(0, surfaceTriangles));
            IndexedVolumeGeometryElements.WithLabels("exact_samples")
                .Observe(Math.Max(0, exactSamples));
            IndexedVolumeGeometryElements.WithLabels("seam_samples")
                .Observe(Math.Max(0, seamSamples));
            IndexedVolumeGeometryElements.WithLabels("interpolated_samples")
                .Observe(Math.Max(0, interpolatedSamples));
            IndexedVolumeGeometryElements.WithLabels("missing_samples")
                .Observe(Math.Max(0, missingSamples));
        }

        public static void RecordIndexedVolumeStage(
            string stage,
            string outcome,
            TimeSpan duration)
        {
            // The stage label is normalized once and shared, so the outcome counter and the
            // duration histogram use the same stage value.
            var normalizedStage = NormalizeLabel(stage);
            IndexedVolumePreparationOutcomes
                .WithLabels(normalizedStage, NormalizeLabel(outcome))
                .Inc();
            IndexedVolumeStageDuration
                .WithLabels(normalizedStage)
                .Observe(ClampDurationSeconds(duration));
        }

        /// <summary>
        /// Records one finished volume calculation across the outcome counter, both duration
        /// histograms and the size and geometry histograms.
        /// </summary>
        public static void RecordVolumeCalculation(
            VolumeCalculationStatus status,
            VolumeDiagnosticCode? diagnosticCode,
            TimeSpan processingDuration,
            TimeSpan queueDelay,
            long compressedBytes,
            long uncompressedBytes,
            int vertexCount,
            int triangleCount,
            bool? madeCurrent)
        {
            var statusLabel = status.ToString();
            // A null diagnostic code is reported as "none".
            var diagnosticLabel = diagnosticCode?.ToString() ?? "none";
            // Three-way mapping: null gives not_applicable, true gives current and false gives
            // historical.
            var currentLabel = madeCurrent is null ? "not_applicable" : madeCurrent.Value ? "current" : "historical";

            VolumeCalculationOperations
                .WithLabels(statusLabel, diagnosticLabel, currentLabel)
                .Inc();
            // Both durations are floored at zero; the queue-delay histogram is unlabelled, so
            // delays for every status share one series.
            VolumeCalculationQueueDelay.Observe(ClampDurationSeconds(queueDelay));
            VolumeCalculationDuration.WithLabels(statusLabel).Observe(ClampDurationSeconds(processingDuration));
            // Negative sizes and counts are skipped entirely rather than recorded as zero, unlike
            // most other setters here; a zero value is still observed.
            if (compressedBytes >= 0)
                VolumeCalculationInputSize.WithLabels("compressed").Observe(compressedBytes);
            if (uncompressedBytes >= 0)
                VolumeCalculationInputSize.WithLabels("uncompressed").Observe(uncompressedBytes);
            if (vertexCount >= 0)
                VolumeCalculationGeometryCount.WithLabels("vertices").Observe(vertexCount);
            if (triangleCount >= 0)
                VolumeCalculationGeometryCount.WithLabels("triangles").Observe(triangleCount);
        }

        public static void RecordVolumeInputCleanup(string outcome, int count = 1)
        {
            // A zero or negative batch records nothing, since a counter cannot be decreased.
            if (count <= 0)
                return;
            VolumeInputCleanupOperations.WithLabels(NormalizeLabel(outcome)).Inc(count);
        }

        /// <summary>
        /// The operation counter and duration are always recorded; the file and size metrics are
        /// recorded only when their optional values are present and positive.
        /// </summary>
        public static void RecordBundleZipOperation(
            string operation,
            string outcome,
            TimeSpan duration,
            int? fileCount = null,
            long? archiveSizeBytes = null)
        {
            var normalizedOperation = NormalizeLabel(operation);
            var normalizedOutcome = NormalizeLabel(outcome);

            BundleZipOperations
                .WithLabels(normalizedOperation, normalizedOutcome)
                .Inc();

            BundleZipDuration
                .WithLabels(normalizedOperation, normalizedOutcome)
                .Observe(ClampDurationSeconds(duration));

            // The is > 0 pattern is false for null as well as for zero or negative values, so
            // absent values skip the metric.
            if (fileCount is > 0)
            {
                BundleZipFilesProcessed
                    .WithLabels(normalizedOperation)
                    .Inc(fileCount.Value);
            }

            if (archiveSizeBytes is > 0)
            {
                BundleZipArchiveSize
                    .WithLabels(normalizedOperation)
                    .Observe(archiveSizeBytes.Value);
            }
        }

        /// <summary>
        /// The provider label is the enum name; capability_class falls back to "default".
        /// </summary>
        public static void RecordComputeProvisioningRequest(
            WorkerProvider provider,
            string capabilityClass,
            string outcome)
        {
            ComputeProvisioningRequests
                .WithLabels(
                    provider.ToString(),
                    NormalizeLabel(capabilityClass, fallback: "default"),
                    NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// Same label handling as RecordComputeProvisioningRequest, written to the scale-down
        /// counter.
        /// </summary>
        public static void RecordComputeScaleDownRequest(
            WorkerProvider provider,
            string capabilityClass,
            string outcome)
        {
            ComputeScaleDownRequests
                .WithLabels(
                    provider.ToString(),
                    NormalizeLabel(capabilityClass, fallback: "default"),
                    NormalizeLabel(outcome))
                .Inc();
        }

        /// <summary>
        /// Overwrites the unlabelled queued-jobs gauge; a negative count becomes 0.
        /// </summary>
        public static void SetComputeQueuedJobsCount(int count)
        {
            ComputeQueuedJobs.Set(Math.Max(0, count));
        }

        /// <summary>
        /// Overwrites the gauge for this provider only; other providers keep their last values.
        /// </summary>
        public static void SetComputeActiveProvisioningRequests(
            WorkerProvider provider,
            int count)
        {
            ComputeActiveProvisioningRequests
                .WithLabels(provider.ToString())
                .Set(Math.Max(0, count));
        }

        /// <summary>
        /// dimension alone falls back to "none" when blank; the other labels fall back to
        /// "unknown".
        /// </summary>
        public static void RecordResourceLearningEvent(
            string eventName,
            string pipeline,
            string dimension,
            string outcome)
        {
            ResourceLearningEvents
                .WithLabels(
                    NormalizeLabel(eventName),
                    NormalizeLabel(pipeline),
                    NormalizeLabel(dimension, fallback: "none"),
                    NormalizeLabel(outcome))
                .Inc();
        }

        public static void RecordPermissionOutboxDelivery(string outcome, TimeSpan age)
        {
            // Normalized once so the labelled counter, the age histogram and the comparisons below
            // all see the same value.
            var normalizedOutcome = NormalizeLabel(outcome);
            PermissionOutboxDeliveries.WithLabels(normalizedOutcome).Inc();
            PermissionOutboxDeliveryAge.WithLabels(normalizedOutcome).Observe(ClampDurationSeconds(age));
            // The comparison is ordinal and case-sensitive on the trimmed value, so only exactly
            // "retry" or "dead_letter" reach the extra counters; "Retry" would be counted only in
            // the labelled metrics.
            if (string.Equals(normalizedOutcome, "retry", StringComparison.Ordinal))
                PermissionOutboxRetries.Inc();
            else if (string.Equals(normalizedOutcome, "dead_letter", StringComparison.Ordinal))
                PermissionOutboxDeadLetters.Inc();
        }

        /// <summary>
        /// Every outcome is counted and its age observed under the same normalized label; negative
        /// ages become 0 s.
        /// </summary>
        public static void RecordInvitationEmailDelivery(string outcome, TimeSpan age)
        {
            var normalizedOutcome = NormalizeLabel(outcome);
            InvitationEmailDeliveries.WithLabels(normalizedOutcome).Inc();
            InvitationEmailDeliveryAge.WithLabels(normalizedOutcome).Observe(ClampDurationSeconds(age));
        }

        public static void ObservePermissionProjectionInvalidation(
            PermissionProjectionSurface surface,
            TimeSpan lag,
            TimeSpan revocationSla,
            TimeSpan propagationSla)
        {
            var surfaceLabel = surface.ToString();
            // The raw lag, not the clamped seconds, is compared below, and the test is strictly
            // greater, so a lag exactly equal to an objective is not a breach.
            var lagSeconds = ClampDurationSeconds(lag);
            PermissionProjectionInvalidationLag.WithLabels(surfaceLabel).Observe(lagSeconds);
            // Example: a lag of 90 s against a 60 s revocation and a 300 s propagation objective
            // increments only the revocation breach counter.
            if (lag > revocationSla)
                PermissionProjectionSlaBreaches.WithLabels(surfaceLabel, "revocation").Inc();
            if (lag > propagationSla)
                PermissionProjectionSlaBreaches.WithLabels(surfaceLabel, "propagation").Inc();
        }

        /// <summary>
        /// Same flow as ObservePermissionProjectionInvalidation, but written to the terminal
        /// convergence histogram and breach counter.
        /// </summary>
        public static void ObservePermissionProjectionTerminalConvergence(
            PermissionProjectionSurface surface,
            TimeSpan lag,
            TimeSpan revocationSla,
            TimeSpan propagationSla)
        {
            var surfaceLabel = surface.ToString();
            var lagSeconds = ClampDurationSeconds(lag);
            PermissionProjectionTerminalConvergenceLag.WithLabels(surfaceLabel).Observe(lagSeconds);
            if (lag > revocationSla)
                PermissionProjectionTerminalConvergenceSlaBreaches.WithLabels(surfaceLabel, "revocation").Inc();
            if (lag > propagationSla)
                PermissionProjectionTerminalConvergenceSlaBreaches.WithLabels(surfaceLabel, "propagation").Inc();
        }

        public static void SetPermissionPropagationSnapshot(
            PermissionPropagationOperationalSnapshot snapshot,
            DateTime observedAtUtc,
            TimeSpan revocationSla,
            TimeSpan propagationSla)
        {
            // Rejects a null snapshot with ArgumentNullException before any gauge is written.
            ArgumentNullException.ThrowIfNull(snapshot);
            // ToDictionary throws if the snapshot lists the same status twice; statuses not listed
            // fall back to the default of zero through GetValueOrDefault.
            var counts = snapshot.OutboxStatuses.ToDictionary(item => item.Status, item => item.Count);
            // Looping over every enum value rather than over the snapshot entries resets statuses
            // that have emptied to zero.
            foreach (var status in Enum.GetValues<PermissionChangeOutboxStatus>())
                PermissionOutboxEntries.WithLabels(status.ToString()).Set(counts.GetValueOrDefault(status));
            PermissionOutboxScheduledRetries.Set(Math.Max(0, snapshot.ScheduledRetryCount));
            // With no unpublished entry the age is 0; otherwise it is the observation time minus
            // the oldest creation time, floored at zero.
            PermissionOutboxOldestUnpublishedAge.Set(AgeSeconds(observedAtUtc, snapshot.OldestUnpublishedCreatedAtUtc));

            // Keyed by surface; a duplicate surface makes ToDictionary throw before any projection
            // gauge is written, though the outbox gauges above will already have been set.
            var projections = snapshot.ProjectionStaleness.ToDictionary(item => item.Surface);
            foreach (var surface in Enum.GetValues<PermissionProjectionSurface>())
            {
                // A surface missing from the snapshot leaves staleness null, which yields zero
                // pending events, an age of 0 and no breach.
                projections.TryGetValue(surface, out var staleness);
                var surfaceLabel = surface.ToString();
                var age = AgeSeconds(observedAtUtc, staleness?.OldestCreatedAtUtc);
                PermissionProjectionStaleEvents.WithLabels(surfaceLabel).Set(Math.Max(0, staleness?.PendingCount ?? 0));
                PermissionProjectionOldestStaleAge.WithLabels(surfaceLabel).Set(age);
                // The test is strictly greater, as in the observe methods. Example: an oldest
                // stale age of 90 s with a 60 s revocation and a 300 s propagation objective sets
                // revocation to 1 and propagation to 0.
                PermissionProjectionSlaBreached.WithLabels(surfaceLabel, "revocation").Set(age > revocationSla.TotalSeconds ? 1 : 0);
                PermissionProjectionSlaBreached.WithLabels(surfaceLabel, "propagation").Set(age > propagationSla.TotalSeconds ? 1 : 0);
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only input returns the fallback; otherwise surrounding
        /// whitespace is removed and the result is cut to its first 80 characters. Example: "
        /// upload  " becomes "upload", and a 100-character value keeps only characters 0 to 79.
        /// Case is left unchanged, so values differing only in case remain distinct series.
        /// </summary>
        private static string NormalizeLabel(string value, string fallback = "unknown")
        {
            if (string.IsNullOrWhiteSpace(value))
                return fallback;

            var trimmed = value.Trim();
            return trimmed.Length <= 80 ? trimmed : trimmed[..80];
        }

        /// <summary>
        /// Floors negative spans at 0 s; positive spans keep their fractional seconds, so 1.5 s
        /// stays 1.5.
        /// </summary>
        private static double ClampDurationSeconds(TimeSpan duration)
            => Math.Max(0, duration.TotalSeconds);

        /// <summary>
        /// A missing creation time is reported as age 0, and a creation time later than the
        /// observation time also yields 0 through the clamp.
        /// </summary>
        private static double AgeSeconds(DateTime observedAtUtc, DateTime? createdAtUtc)
            => createdAtUtc is null ? 0 : ClampDurationSeconds(observedAtUtc - createdAtUtc.Value);
    }
}
