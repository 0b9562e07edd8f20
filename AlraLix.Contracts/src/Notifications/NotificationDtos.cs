/*
 * Describes notifications. It covers a create request naming who receives one, the stored
 * notification with its origin, and the requests and replies for marking items read and counting
 * unread ones.
 */
namespace AlraLix.Contracts.Notifications;

public sealed class CreateNotificationRequest
{
    /// <summary>
    /// All target fields below are optional in the type, so which ones must be filled depends on
    /// TargetType.
    /// </summary>
    public NotificationTargetTypeDto TargetType { get; set; }

    public Guid? UserId { get; set; }

    public List<Guid>? UserIds { get; set; }

    public Guid? OrganizationId { get; set; }

    public List<Guid>? ExcludeUserIds { get; set; }

    public string Type { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string? Body { get; set; }

    public NotificationSeverityDto Severity { get; set; }

    public NotificationOriginDto? Origin { get; set; }
}

public sealed class CreateNotificationResponse
{
    /// <summary>
    /// Created with new(), so the reply has a notification object even before one is assigned.
    /// </summary>
    public NotificationDto Notification { get; set; } = new();

    public int RecipientCount { get; set; }
}

public sealed class MarkNotificationsReadRequest
{
    /// <summary>
    /// NotificationIds may be null. All is a separate flag, and the type itself does not stop both
    /// from being set.
    /// </summary>
    public List<Guid>? NotificationIds { get; set; }

    public bool All { get; set; }
}

public sealed class MarkNotificationsReadResponse
{
    public int UpdatedCount { get; set; }

    public int UnreadCount { get; set; }
}

public sealed class NotificationBootstrapResponse
{
    public string HubPath { get; set; } = "/sync-hub";

    public int UnreadCount { get; set; }
}

public sealed class NotificationDto
{
    public Guid Id { get; set; }

    public string Type { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string? Body { get; set; }

    public NotificationSeverityDto Severity { get; set; }

    public NotificationOriginDto? Origin { get; set; }

    public Guid? CreatedByUserId { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    public DateTime? ReadAtUtc { get; set; }
}

public sealed class NotificationOriginDto
{
    public string? Type { get; set; }

    public Guid? Id { get; set; }

    public string? Url { get; set; }

    public string? Label { get; set; }

    public Guid? OrganizationId { get; set; }

    public Guid? ClusterId { get; set; }

    public Guid? LocationId { get; set; }

    public Guid? DocumentId { get; set; }

    public Guid? BundleId { get; set; }

    /// <summary>
    /// Extra origin details beyond the typed ids, held as string key and value pairs.
    /// </summary>
    public Dictionary<string, string>? Data { get; set; }
}

public sealed class UnreadNotificationCountResponse
{
    public int UnreadCount { get; set; }
}
