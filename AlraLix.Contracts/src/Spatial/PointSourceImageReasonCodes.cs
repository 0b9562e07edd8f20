/*
 * Snake-case reason codes explaining why a source image cannot be supplied for a point, covering
 * feature state, index state, missing data, an unsupported model and lookup limits.
 */
namespace AlraLix.Contracts.Spatial;

public static class PointSourceImageReasonCodes
{
    /// <summary>
    /// Same text as VolumeMeasurementReasonCodes.FeatureDisabled, so the string alone does not say
    /// which feature is off.
    /// </summary>
    public const string FeatureDisabled = "feature_disabled";
    public const string IndexPending = "index_pending";
    public const string IndexFailed = "index_failed";
    public const string SourceUnavailable = "source_unavailable";
    public const string MetadataUnavailable = "metadata_unavailable";
    public const string GeoreferenceUnavailable = "georeference_unavailable";
    public const string UnsupportedModel = "unsupported_model";
    public const string PointOffSurface = "point_off_surface";
    public const string LookupLimitExceeded = "lookup_limit_exceeded";
    public const string LookupTimedOut = "lookup_timed_out";
    public const string IndexDataUnavailable = "index_data_unavailable";
}
