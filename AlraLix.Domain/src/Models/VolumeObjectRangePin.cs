namespace AlraLix.Domain.Models;

/// <summary>
/// One pinned byte range of a pinned binary sidecar artifact (§Indexed DGN Geometry Graph).
/// The writer records the sidecar's ObjectSizeBytes and each indexed batch's byte range;
/// indexed MVVs carry the durable artifact pin plus this byte-range pin.
/// </summary>
public sealed record VolumeObjectRangePin(long Offset, long Length);
