using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

/// <summary>
/// Persistence-only query/write contract for <see cref="PipelineResourceLearningHistory"/> and the
/// related attempt telemetry, estimates, policies and unmet-capacity demands. No
/// resource/memory/scheduling formulas live here -- those land in Application (repositories do
/// database work, not business rules).
/// </summary>
public interface IResourceLearningRepository
{
    /// <summary>
    /// Records one resource-telemetry row for a completed attempt.
    /// </summary>
    Task AddAttemptTelemetryAsync(PipelineAttemptResourceTelemetry telemetry, CancellationToken cancellationToken = default);

    /// <summary>
    /// Idempotent upsert keyed by <c>(JobId, JobAttemptId)</c> -- the dedup guard against
    /// concurrent worker retries and reaper recovery racing for the same attempt.
    /// Returns the row id (existing or newly inserted).
    /// </summary>
    Task<Guid> UpsertAttemptTelemetryAsync(PipelineAttemptResourceTelemetry telemetry, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the attempt telemetry row for <paramref name="attemptId"/>, or null if no worker
    /// has reported any yet (absence of a row means "unknown", never "zero usage"; callers must
    /// not conflate the two).
    /// </summary>
    Task<PipelineAttemptResourceTelemetry> GetAttemptTelemetryForAttemptAsync(Guid attemptId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically replaces every stage-telemetry row for one attempt-telemetry row: deletes the
    /// existing stages keyed by <paramref name="attemptTelemetryId"/>, then appends
    /// <paramref name="stages"/>. Used on a late worker true-up so a partial first payload is
    /// corrected rather than left stale.
    /// </summary>
    Task ReplaceStageTelemetryAsync(Guid attemptTelemetryId, IReadOnlyList<PipelineStageResourceTelemetry> stages, CancellationToken cancellationToken = default);

    /// <summary>
    /// Most recent per-stage samples matching the same compatibility tuple plus
    /// <paramref name="workerHardwareClass"/>/<paramref name="stagePlanIdentity"/>, newest first.
    /// </summary>
    Task<IReadOnlyList<PipelineStageResourceTelemetry>> ListRecentStageTelemetryAsync(
        string pipeline,
        string imageDigest,
        string runtimeContractVersion,
        string inputFeatureSignature,
        string parameterSignatureHash,
        string workerHardwareClass,
        string stagePlanIdentity,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Records one bounded learning-history sample.
    /// </summary>
    Task AddHistoryAsync(PipelineResourceLearningHistory history, CancellationToken cancellationToken = default);

    /// <summary>
    /// Most recent bounded history samples matching the same pipeline, image digest, input
    /// feature signature and parameter signature hash, newest first -- the primary learning
    /// signal consumed by Application's learning calculator (not by Persistence itself).
    /// </summary>
    Task<IReadOnlyList<PipelineResourceLearningHistory>> ListRecentHistoryAsync(
        string pipeline,
        string imageDigest,
        string inputFeatureSignature,
        string parameterSignatureHash,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Summary-only variant of <see cref="ListRecentHistoryAsync"/>, matching on
    /// <c>(Pipeline, ImageDigest)</c> alone. This query intentionally does NOT filter on
    /// <c>InputFeatureSignature</c>/<c>ParameterSignatureHash</c>; the caller's in-process summary
    /// computation trims the broader matching set further.
    /// </summary>
    Task<IReadOnlyList<PipelineResourceLearningHistory>> ListRecentHistoryForSummaryAsync(
        string pipeline,
        string imageDigest,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts one immutable estimate row.
    /// </summary>
    Task AddEstimateAsync(JobResourceEstimate estimate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Most recent estimate row for the job -- the API surfaces this on job detail without
    /// recomputing an estimate on every read.
    /// </summary>
    Task<JobResourceEstimate> GetLatestEstimateForJobAsync(Guid jobId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Summary-only variant for the in-flight resource-usage summary: most recent persisted
    /// estimate rows, newest-first, matching only on <c>(Pipeline, ImageDigest)</c> -- intentionally
    /// not filtered on <c>InputFeatureSignature</c>. Any further filtering is left to the caller.
    /// </summary>
    Task<IReadOnlyList<JobResourceEstimate>> ListRecentEstimatesForSummaryAsync(
        string pipeline,
        string imageDigest,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Null if no override row exists for the PipelineScript (the default -- the learning
    /// calculator's own formula/bounds are used).
    /// </summary>
    Task<PipelineResourceLearningPolicy> GetPolicyForPipelineScriptAsync(Guid pipelineScriptId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the override for the pipeline name and image digest, or null if there is none --
    /// resolving the real active/complete script identity belongs to Application, not to this
    /// persistence query.
    /// </summary>
    Task<PipelineResourceLearningPolicy> GetPolicyForPipelineAsync(
        string pipeline,
        string imageDigest,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Upserts the override for the PipelineScript identified by
    /// <paramref name="policy"/>.PipelineScriptId (a PipelineScript has at most one override row).
    /// </summary>
    Task UpsertPolicyAsync(PipelineResourceLearningPolicy policy, CancellationToken cancellationToken = default);

    /// <summary>
    /// Records one capacity-blocked dispatch so a previously-blocked job can be made claimable
    /// later by bounded reconciliation rather than aggressive active probing.
    /// </summary>
    Task AddUnmetCapacityDemandAsync(UnmetCapacityDemand demand, CancellationToken cancellationToken = default);

    /// <summary>
    /// Null if no unresolved demand row exists for the job.
    /// </summary>
    Task<UnmetCapacityDemand> GetOpenUnmetCapacityDemandForJobAsync(Guid jobId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Demands whose <c>NextEarliestRetryAt</c> is at or before <paramref name="nowUtc"/> and that
    /// are still unresolved -- the bounded reconciliation pass's input set.
    /// </summary>
    Task<IReadOnlyList<UnmetCapacityDemand>> ListDueUnmetCapacityDemandsAsync(DateTime nowUtc, int limit, CancellationToken cancellationToken = default);

    /// <summary>
    /// Persists changes to a demand row, such as a new NextEarliestRetryAt or a resolution stamp.
    /// Leaving ResolvedAt unset on a resolved demand keeps it from ever being pruned.
    /// </summary>
    Task UpdateUnmetCapacityDemandAsync(UnmetCapacityDemand demand, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unresolved demands whose <c>BlockerKind</c> matches -- lets a caller ask which jobs are
    /// waiting on a given blocker without owning any raw SQL itself.
    /// </summary>
    Task<IReadOnlyList<UnmetCapacityDemand>> ListByBlockerAsync(CapacityBlockerKind blockerKind, int limit, CancellationToken cancellationToken = default);

    /// <summary>
    /// Summary-only variant for the in-flight resource-usage summary: most recent persisted
    /// unmet-capacity demand rows for unresolved queued jobs matching only on
    /// <c>Job.Pipeline</c>. Only returns rows already populated via
    /// <see cref="AddUnmetCapacityDemandAsync"/> (i.e. a real prior capacity-blocked dispatch) --
    /// does NOT synthesise a demand for a job that was never recorded as demand.
    /// </summary>
    Task<IReadOnlyList<UnmetCapacityDemand>> ListRecentUnmetCapacityDemandsForSummaryAsync(
        string pipeline,
        int limit,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically deletes up to <paramref name="batchSize"/> expired, unreferenced
    /// <c>pipeline_attempt_resource_telemetry</c> rows (and the stage telemetry referencing each,
    /// deleted first) whose <c>CreatedAt &lt; cutoffUtc</c> and which are not referenced by any
    /// <c>pipeline_execution_telemetry</c> row. Returns the exact deleted-row count.
    /// </summary>
    Task<int> PruneAttemptTelemetryBeforeAsync(DateTime cutoffUtc, int batchSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically deletes up to <paramref name="batchSize"/>
    /// <c>pipeline_resource_learning_histories</c> rows with
    /// <c>RecordedAt &lt; cutoffUtc</c>. Returns the exact deleted-row count.
    /// </summary>
    Task<int> PruneLearningHistoryBeforeAsync(DateTime cutoffUtc, int batchSize, CancellationToken cancellationToken = default);

    /// <summary>
    /// Atomically deletes up to <paramref name="batchSize"/> resolved <c>unmet_capacity_demands</c>
    /// rows whose <c>ResolvedAt &lt; cutoffUtc</c>. Returns the exact deleted-row count. Open
    /// (unresolved) demands and resolved demands without a <c>ResolvedAt</c> stamp are never
    /// eligible.
    /// </summary>
    Task<int> PruneResolvedUnmetCapacityDemandsBeforeAsync(DateTime cutoffUtc, int batchSize, CancellationToken cancellationToken = default);
}
