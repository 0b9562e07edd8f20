/*
 * Pins one stored artifact by id, version, checksum, size, bucket and object key.
 */
namespace AlraLix.Domain.Models;

public sealed record VolumeModelArtifactPin(
    System.Guid ArtifactId,
    int ArtifactVersion,
    string ArtifactChecksumSha256,
    long ArtifactSizeBytes,
    string Bucket,
    string ObjectKey);
