namespace AlraLix.Domain.Entities;

/// <summary>One user's copy of a notification, with independent read state.</summary>
public class NotificationRecipient
{
    public Guid Id { get; set; }
    public Guid NotificationId { get; set; }
    public Notification Notification { get; set; } = null!;
    public Guid UserId { get; set; }
    public User User { get; set; } = null!;
    public DateTime CreatedAtUtc { get; set; }
    /// <summary>
    /// Null while the notification is unread for this user.
    /// </summary>
    public DateTime? ReadAtUtc { get; set; }
}
