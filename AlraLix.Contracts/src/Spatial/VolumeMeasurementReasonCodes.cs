/*
 * Snake-case reason codes explaining why a volume measurement cannot proceed, spanning session and
 * source checks, geometry index state, coordinate handling, and the availability of model pins,
 * background jobs and the volume lane.
 */
namespace AlraLix.Contracts.Spatial;

public static class VolumeMeasurementReasonCodes
{
    public const string FeatureDisabled = "feature_disabled";
    public const string InteractiveUserSessionRequired = "interactive_user_session_required";
    /// <summary>
    /// The source codes separate a missing source argument, a lookup that finds nothing, a source
    /// in another location, an unsupported kind, a source not yet ready and a missing checksum.
    /// </summary>
    public const string SourceRequired = "source_required";
    public const string SourceNotFound = "source_not_found";
    public const string SourceOutsideLocation = "source_outside_location";
    public const string SourceKindUnsupported = "source_kind_unsupported";
    public const string SourceNotReady = "source_not_ready";
    public const string SourceChecksumMissing = "source_checksum_missing";
    public const string AnnotationSourceMismatch = "annotation_source_mismatch";
    public const string IndexedCreationDisabled = "indexed_creation_disabled";
    /// <summary>
    /// Each geometry index code names one index condition, so callers must match the full string
    /// rather than the shared geometry_index_ prefix.
    /// </summary>
    public const string GeometryIndexPending = "geometry_index_pending";
    public const string GeometryIndexFailed = "geometry_index_failed";
    public const string GeometryIndexUnavailable = "geometry_index_unavailable";
    public const string GeometryIndexStale = "geometry_index_stale";
    public const string GeometryIndexFormatUnsupported = "geometry_index_format_unsupported";
    public const string GeometryCoordinateFrameUnsupported = "geometry_coordinate_frame_unsupported";
    public const string GeometryTransformUnavailable = "geometry_transform_unavailable";
    public const string ModelArtifactPinsUnavailable = "model_artifact_pins_unavailable";
    public const string BackgroundJobsUnavailable = "background_jobs_unavailable";
    /// <summary>
    /// Kept apart from BackgroundJobsUnavailable, so a caller can tell a known absence from a
    /// presence that could not be checked.
    /// </summary>
    public const string BackgroundJobsPresenceUnverifiable = "background_jobs_presence_unverifiable";
    public const string VolumeLaneUnavailable = "volume_lane_unavailable";
}
