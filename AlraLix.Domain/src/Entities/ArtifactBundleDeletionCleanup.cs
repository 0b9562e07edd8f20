/*
 * Stores one cleanup task's state for a bundle, organization and spatial location: a JSON payload,
 * a status that starts at Pending, an attempt counter, and attempt and completion times.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public sealed class ArtifactBundleDeletionCleanup
{
    /// <summary>
    /// Length cap for CleanupError; the property setter does not apply it.
    /// </summary>
    public const int ErrorMaxLength = 2000;

    public System.Guid Id { get; set; }
    public System.Guid BundleId { get; set; }
    public System.Guid OrganizationId { get; set; }
    public System.Guid SpatialLocationId { get; set; }
    public string PayloadJson { get; set; } = string.Empty;
    public ObjectUploadCleanupStatus CleanupStatus { get; set; } = ObjectUploadCleanupStatus.Pending;
    public int AttemptCount { get; set; }
    public System.DateTime CreatedAtUtc { get; set; }
    public System.DateTime? CleanupAttemptedAtUtc { get; set; }
    public System.DateTime? CleanupCompletedAtUtc { get; set; }
    public string? CleanupError { get; set; }
}
