/*
 * Tracks object upload sessions, their files and their numbered parts through transfer,
 * finalization, failure, expiry, cancellation and cleanup. Most state changes are Try methods that
 * return a bool, and every time they use is passed in by the caller. Begin, complete and fail
 * finalization each take a finalizationExpiresAtUtc value. Reserved byte totals for documents and
 * bundles are scoped by owner type and owner id.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

public interface IObjectUploadSessionRepository
{
    Task<ObjectUploadSession?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// This is a separate metadata read alongside GetByIdAsync. Both return the same entity type
    /// and both may return null.
    /// </summary>
    Task<ObjectUploadSession?> GetMetadataByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<ObjectUploadSessionFile?> GetFileAsync(Guid sessionId, Guid fileId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ObjectUploadSessionFile>> ListFilesByIdsAsync(
        Guid sessionId,
        IReadOnlyCollection<Guid> fileIds,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// This is a separate query from ListFilesByIdsAsync, but it takes the same session id and file
    /// id arguments.
    /// </summary>
    Task<IReadOnlyList<ObjectUploadSessionFile>> ListFilesForCompletionAsync(
        Guid sessionId,
        IReadOnlyCollection<Guid> fileIds,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns file ids only, capped by limit, and no file entities.
    /// </summary>
    Task<IReadOnlyList<Guid>> ListIncompleteFileIdsAsync(
        Guid sessionId,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// No session id is passed, so the file is found only by the bucket and object key it is stored
    /// under.
    /// </summary>
    Task<ObjectUploadSessionFile?> GetFileByStorageKeyAsync(
        string bucket,
        string objectKey,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// A part is addressed by its owning session file id and its part number, not by the session
    /// id.
    /// </summary>
    Task<ObjectUploadSessionPart?> GetPartAsync(
        Guid sessionFileId,
        int partNumber,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the current time and a batch limit from the caller. ListCleanupPendingAsync has the
    /// same shape.
    /// </summary>
    Task<IReadOnlyList<ObjectUploadSession>> ListExpiredAsync(
        DateTime utcNow,
        int limit,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ObjectUploadSession>> ListCleanupPendingAsync(
        DateTime utcNow,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// This overload has no excluded session. The overload below takes a nullable excludedSessionId
    /// so that one session can be left out of the total. The bundle sums follow the same pair
    /// pattern.
    /// </summary>
    Task<long> SumActiveReservedDocumentBytesAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);
    Task<long> SumActiveReservedDocumentBytesAsync(
        OwnerType ownerType,
        Guid ownerId,
        Guid? excludedSessionId,
        CancellationToken cancellationToken = default);
    Task<long> SumActiveReservedBundleBytesAsync(
        OwnerType ownerType,
        Guid ownerId,
        CancellationToken cancellationToken = default);
    Task<long> SumActiveReservedBundleBytesAsync(
        OwnerType ownerType,
        Guid ownerId,
        Guid? excludedSessionId,
        CancellationToken cancellationToken = default);
    Task AddAsync(ObjectUploadSession session, CancellationToken cancellationToken = default);
    Task UpdateAsync(ObjectUploadSession session, CancellationToken cancellationToken = default);
    Task UpdateFileAsync(ObjectUploadSessionFile file, CancellationToken cancellationToken = default);
    /// <summary>
    /// Batch form of UpdateFileAsync that takes a collection of files in one call.
    /// </summary>
    Task UpdateFilesAsync(
        IReadOnlyCollection<ObjectUploadSessionFile> files,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes both the current time and the finalization expiry time. The bool result is the only
    /// outcome this method reports.
    /// </summary>
    Task<bool> TryBeginFinalizationAsync(
        Guid sessionId,
        DateTime utcNow,
        DateTime finalizationExpiresAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a minimum expiry time for the lease, not a duration.
    /// </summary>
    Task<bool> TryRenewTransferLeaseAsync(
        Guid sessionId,
        DateTime utcNow,
        DateTime minimumExpiresAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// resultDocumentIdsJson is optional and placed after the cancellation token. Callers therefore
    /// supply it by name or after passing a token. expectedFileCount is always required.
    /// </summary>
    Task<bool> TryCompleteFinalizationAsync(
        Guid sessionId,
        DateTime finalizationExpiresAtUtc,
        DateTime completedAtUtc,
        int expectedFileCount,
        CancellationToken cancellationToken = default,
        string? resultDocumentIdsJson = null);
    /// <summary>
    /// Takes error text and the finalization expiry value. TryFailTransferAsync below takes error
    /// text without any finalization value.
    /// </summary>
    Task<bool> TryFailFinalizationAsync(
        Guid sessionId,
        DateTime finalizationExpiresAtUtc,
        DateTime failedAtUtc,
        string error,
        CancellationToken cancellationToken = default);
    Task<bool> TryFailTransferAsync(
        Guid sessionId,
        DateTime failedAtUtc,
        string error,
        CancellationToken cancellationToken = default);
    Task<bool> TryExpireAsync(
        Guid sessionId,
        DateTime utcNow,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike TryExpireAsync, cancelling also carries a status message.
    /// </summary>
    Task<bool> TryCancelAsync(
        Guid sessionId,
        DateTime utcNow,
        string statusMessage,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Marks the given files of one session as uploading at the supplied time and returns an int
    /// count.
    /// </summary>
    Task<int> MarkFilesUploadingAsync(
        Guid sessionId,
        IReadOnlyCollection<Guid> fileIds,
        DateTime utcNow,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Parts are added and updated one at a time, with no batch form.
    /// </summary>
    Task AddPartAsync(ObjectUploadSessionPart part, CancellationToken cancellationToken = default);
    Task UpdatePartAsync(ObjectUploadSessionPart part, CancellationToken cancellationToken = default);
}
