namespace AlraLix.Domain.Models;

// Sependek kontrak projection adalah bundle yang akan dihapus beserta prefix artefaknya.
public sealed record ArtifactBundleDeletionRequest(
    Guid BundleId,
    Guid OrganizationId,
    string PrefixBucket,
    string ObjectKeyPrefix);

// Setiap objek yang akan dihapus oleh cleanup plan berupa object storage tunggal.
public sealed record ArtifactBundleDeletionObject(
    string Bucket,
    string ObjectKey,
    bool DeleteThumbnails);

// Payload summary disimpan untuk jejak cleanup awal agar mudah audit berapa objek dan prefix diantre.
public sealed record ArtifactBundleDeletionCleanupPayload(
    IReadOnlyList<ArtifactBundleDeletionObject> Objects,
    string PrefixBucket,
    string ObjectKeyPrefix);
