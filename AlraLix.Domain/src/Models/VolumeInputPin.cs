namespace AlraLix.Domain.Models;

/// <summary>
/// The always-present, never-optional DEM grid artifact pin of a result (PLAN.md sections 3 and 6). The
/// boundary pin is the structurally separate, optional <see cref="VolumeSourcePin"/>.
/// </summary>
public sealed record VolumeInputPin(
    Guid ArtifactId,
    string ArtifactChecksumSha256,
    int SchemaVersion,
    long CompressedSizeBytes,
    long UncompressedSizeBytes);
