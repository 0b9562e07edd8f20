namespace AlraLix.Domain.Models;

/// <summary>
/// One (bundle id, artifact id, version, checksum, size, bucket, object key) seven-tuple per
/// distinctly-scoped AEC source bundle referenced by a result (PLAN.md sections 3, 4 and 6). The bucket
/// and object key are strings rather than object-store value objects so the domain layer stays free of a
/// Minio dependency; the infra <c>AlraLix.Infrastructure.AecV1.VolumeResult*</c> records (plan
/// section 6.3) recover the <c>AecArtifactUri</c> from these strings at the rare worker content check.
/// </summary>
public sealed record VolumeSourcePin(
    Guid BundleId,
    Guid ArtifactId,
    int ArtifactVersion,
    string ArtifactChecksumSha256,
    long ArtifactSizeBytes,
    string Bucket,
    string ObjectKey);
