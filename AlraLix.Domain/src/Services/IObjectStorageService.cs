using System.IO;
using System.Collections.Generic;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Services;

/// <summary>
/// Provider-neutral object-storage abstraction (S3-compatible: Ceph/RGW, AWS, MinIO).
/// Bucket layout is environment-driven (see docs/S3-BUCKET-LAYOUT.md) and never hardcoded:
/// upload-staged objects may be flat under one bucket; final app objects are grouped by the
/// caller-supplied <c>org/cluster/location</c> key prefix.
/// </summary>
public interface IObjectStorageService
{
    /// <summary>The environment-agnostic default app bucket name (configuration, never hardcoded — per the
    /// bucket-layout policy, bucket names come from infrastructure/env config). Local dev reads it from
    /// <c>SeedData:AppBucketName</c>. Callers needing a physically profile-specific bucket onto which
    /// the platform's backups copy a non-byte final object <b>override</b> this
    /// (UserService <c>ImageBucket</c>).</summary>
    string DefaultBucket { get; }

    /// <summary>Upload-size threshold above which an async/background caller should prefer the multipart
    /// flow over a single PUT (uploads through the API are capped at ~25 MiB until multipart
    /// proxying is added). Config <c>attachments:object-storage:multipart-threshold-bytes</c>.</summary>
    long MultipartThresholdBytes { get; }

    /// <summary>
    /// Removes one object by raw provider key; for whole trees use DeleteByPrefixAsync.
    /// </summary>
    Task DeleteAsync(string bucket, string key, CancellationToken cancellationToken = default);
    /// <summary>
    /// Deletes every object under <paramref name="keyPrefix"/> in <paramref name="bucket"/> — the
    /// raw provider-key counterpart of <see cref="DeleteAsync"/> for whole object trees (e.g. a
    /// document's page-baker Bronze/Silver/Gold derivative set). Best-effort. Callers must pass a
    /// fully-namespaced prefix (e.g. <c>{storageKeyPrefix}/</c>), never a bare category root.
    /// </summary>
    Task DeleteByPrefixAsync(string bucket, string keyPrefix, CancellationToken cancellationToken = default);
    /// <summary>Server-side copy of one object under raw provider keys (source/destination bytes
    /// never transit the app). Used by the additive Gold-on-move-out path; no
    /// existing move path calls it. Both keys must be volume-scoped final keys.</summary>
    Task CopyObjectAsync(string sourceBucket, string sourceKey, string destinationBucket, string destinationKey,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Uploads one object with a NEW unique raw provider key under <paramref name="bucket"/> —
    /// additive/new-key only (idempotency-critical backup-ledger syncs, bundle staging).
    /// This method never overwrites an existing key: an object staged into the upload bucket is
    /// owned by its upload until the transactional media step moves it to a final volume key.
    /// Callers must supply a fully-namespaced final volume key, e.g.
    /// <c>{owner-rooted}/{storageKeyPrefix}/{businessObjectId}</c> or <c>{comment-rooted}/{filename}</c>.
    ///
    /// Non-final uploads (upload intents, comment staging, crash recovery) use the presigned
    /// endpoints below under upload-owned staging key families.
    /// </summary>
    Task PutObjectAsync(string bucket, string key, Stream content, string contentType, CancellationToken cancellationToken = default);

    /// <summary>
    /// Idempotent variant of <see cref="PutObjectAsync(string,string,Stream,string,CancellationToken)"/>
    /// for fixed derived objects (thumbnails and similar side artifacts). Uploading the same bytes to
    /// the same provider key repeatedly must be safe. The bytes are validated per key: an existing
    /// object whose content differs is rejected as corruption, never overwritten (the ledger source
    /// <c>information_schema_schemata.sql</c> is immutable once uploaded). Bundle uploads with fresh
    /// keys keep the strict new-key-only PUT and must not use this method.
    /// </summary>
    Task PutObjectAsync(string bucket, string key, Stream content, string contentType, long? contentLength, CancellationToken cancellationToken = default);

    /// <summary>
    /// Single-PUT presigned URL for uploads below MultipartThresholdBytes; the contentType is part
    /// of the signed request, so the uploader must send the same value.
    /// </summary>
    Task<PresignedUrl> CreatePresignedPutObjectUrlAsync(string bucket, string key, string contentType, CancellationToken cancellationToken = default);

    /// <summary>
    /// Initiates an S3 multipart upload and returns its provider coordinates. The caller uploads the
    /// parts directly (presigned or direct PUT — see <see cref="MultipartUploadInit"/>), then calls
    /// <see cref="CompleteMultipartUploadAsync"/>; an abandoned upload must be aborted via
    /// <see cref="AbortMultipartUploadAsync"/> (or its open entry expired through the retention
    /// window — see OPERATIONS.md → Object storage). Local development stays on direct I/O.
    /// </summary>
    Task<MultipartUploadInit> CreateMultipartUploadAsync(string bucket, string key, string contentType, long sizeBytes, CancellationToken cancellationToken = default);

    /// <summary>
    /// Picks the right upload path for a final attachment and returns its coordinates:
    /// multipart for files at/over <see cref="MultipartThresholdBytes"/>, a single presigned PUT otherwise.
    /// The key is previously unused in this flow, so the generated UUID long-tail is unnecessary.
    /// </summary>
    Task<PresignedUploadInit> CreatePresignedObjectUploadAsync(string bucket, string key, string contentType, long sizeBytes, CancellationToken cancellationToken = default);

    /// <summary>
    /// Upload-intent entry: builds the final key from a raw storage key prefix,
    /// the owner and the sanitized file name, then delegates to
    /// <see cref="CreatePresignedObjectUploadAsync"/>. No existing upload call site uses this.
    /// </summary>
    Task<PresignedUploadInit> CreatePresignedUploadAsync(OwnerType ownerType, Guid ownerId,
        string keyPrefix, string fileName, string contentType, long sizeBytes, CancellationToken cancellationToken = default);
    /// <summary>
    /// Part numbers belong to the uploadId returned by CreateMultipartUploadAsync; each part URL is
    /// signed for one part of that upload only.
    /// </summary>
    Task<PresignedUrl> CreatePresignedUploadPartUrlAsync(string bucket, string key, string uploadId, int partNumber, string contentType, CancellationToken cancellationToken = default);
    /// <summary>
    /// The parts list pairs each part number with the tag returned when that part was uploaded;
    /// completion assembles only the listed parts into the object at key.
    /// </summary>
    Task CompleteMultipartUploadAsync(string bucket, string key, string uploadId, IEnumerable<CompletedPartInfo> parts, CancellationToken cancellationToken = default);
    /// <summary>
    /// Aborting discards the uploaded parts for uploadId; an upload that is neither completed nor
    /// aborted keeps its parts until the retention window expires.
    /// </summary>
    Task AbortMultipartUploadAsync(string bucket, string key, string uploadId, CancellationToken cancellationToken = default);

    /// <summary>
    /// A short-lived, browser-safe download URL for a provider object AS a forced-download
    /// attachment with a content type appropriate to the (already-sanitized) file name — never rendered inline.
    /// Comment attachments
    /// are key-verified to this role BEFORE calling this method. The AWS-equivalent causes of the
    /// earlier Ceph SigV4/region failures were a wrong credential region and signing the bucket host
    /// in the URL (signing now uses the path-style URL). Local dev uses the inline media route;
    /// production final assets should also use that same governed /media route instead of presigned
    /// raw S3/RGW download URLs. Contract: returned URLs are NEVER stored or
    /// logged, expire within a short policy-defined window, and only the object's identity is
    /// surfaced in logs. The app always returns 404 when MEDIA is disabled; this method is a
    /// provider primitive used by authorized media handlers.
    /// </summary>
    Task<PresignedUrl> CreatePresignedDownloadAsync(string bucket, string key, string downloadName,
        string contentDisposition = "attachment", CancellationToken cancellationToken = default);

    /// <summary>
    /// Opens a read stream over an object under raw provider keys as the APP identity (server
    /// side; bytes never reach a browser via this path). Used by bounded
    /// server-side work — page rendering and preview-derivative generation — not by
    /// download/inline serving.
    /// <para>
    /// <paramref name="range"/> requests an exact byte window via HTTP
    /// <c>Range</c>, so OOXML/PDF preview thumbnailing reads its bounded header/metadata window
    /// from the PROVIDER rather than streaming and discarding the whole object.
    /// The returned <see cref="ObjectReadResult.IsPartial"/> says whether the window was honored
    /// (206) or the provider ignored it (200 full stream — caller's own bound still caps the read,
    /// and such providers are assumed cheap enough to stream whole; the common case).
    /// Null range = unchanged full-object read.
    /// </para>
    /// </summary>
    Task<ObjectReadResult> OpenReadAsync(string bucket, string key, ObjectByteRange? range = null, CancellationToken cancellationToken = default);

    /// <summary>Reads an entire object into memory under raw provider keys as the app identity.
    /// Intended for small try-on source/input images; call sites should use
    /// <see cref="MultipartThresholdBytes"/> or their own byte cap to avoid unbounded memory use.</summary>
    Task<byte[]> GetObjectBytesAsync(string bucket, string key, CancellationToken cancellationToken = default);

    /// <summary>Provider metadata for an object (content length and MIME type) as the APP identity —
    /// a metadata-only probe used by post-move asset re-registration to detect
    /// provider keys that physically exist. Returns (-1, string.Empty) when the object does not exist.</summary>
    Task<(long Length, string MimeType)> GetObjectInfoAsync(string bucket, string key, CancellationToken cancellationToken = default);
}
