namespace AlraLix.Domain.Models;

/// <summary>
/// Identity of the DGN geometry-index + artifact state that produced an indexed volume.
/// Recorded on the append-only run and carried in every calculation trace (§Geometry-Index
/// Identity in Indexed Volumes): an indexed MVVR never omits it, and a consumer compares it
/// with the current published index + artifact state before trusting or reusing the engine
/// hit volume without recompute. GeometryIndexDigestSha256 is the §Geometry-Index Versioning
/// local fingerprint recorded on the append-only run row.
/// </summary>
public sealed record VolumeIndexedGeometryPin(
    System.Guid ModelSpatialIndexRunId,
    string GeometryIndexVersion,
    string GeometryIndexDigestSha256,
    string ModelArtifactSetDigestSha256,
    System.Collections.Generic.IReadOnlyList<VolumeModelArtifactPin> ModelArtifacts,
    string SidecarFormatVersion);
