/*
 * Tracks one share link's backfill work. It holds status, idempotency key, correlation id and
 * attempt count. For scheduling it keeps an available-from time and an optional lease expiry, and
 * it also records completion time, last error and a concurrency version. It carries an optional
 * link to an authorization snapshot.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class SpatialBundleShareLinkBackfillState
{
    public Guid ShareLinkId { get; set; }

    /// <summary>
    /// Nullable, so a backfill row can exist without any snapshot linked to it.
    /// </summary>
    public Guid? AuthorizationSnapshotId { get; set; }

    public ExternalShareLinkBackfillStatus Status { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;

    public Guid CorrelationId { get; set; }

    public int AttemptCount { get; set; }

    public DateTime AvailableAtUtc { get; set; }

    public DateTime? LeaseExpiresAtUtc { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public DateTime? CompletedAtUtc { get; set; }

    public string? LastError { get; set; }

    public long ConcurrencyVersion { get; set; }

    public SpatialBundleShareLink ShareLink { get; set; } = null!;

    public SpatialBundleShareLinkAuthorizationSnapshot? AuthorizationSnapshot { get; set; }
}
