using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

/// <summary>
/// Typed payload that is serialized into the durable task row used by same-service
/// chat-sync producers and the poller.
/// </summary>
public sealed class ChatSyncTaskPayload
{
    /// <summary>
    /// Not nullable, so a row without this field deserializes to the enum's zero value.
    /// </summary>
    public ChatSyncTaskAction Action { get; init; }

    /// <summary>
    /// Nullable fields stay null when a producer omits them, so consumers must handle absence.
    /// </summary>
    public ChatEntityType? EntityType { get; init; }

    public Guid? EntityId { get; init; }

    public Guid? OrganizationId { get; init; }

    public Guid? PermissionChangeOutboxId { get; init; }

    public int? DeliveryGeneration { get; init; }

    public Guid? CorrelationId { get; init; }

    public long? PermissionVersion { get; init; }

    public long? PolicyVersion { get; init; }

    public DateTime? OriginatingEventAtUtc { get; init; }
}
