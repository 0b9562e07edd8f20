/*
 * Stores notifications together with per-user recipient entries. A notification is added with its
 * recipients in one call, and each user then lists, counts and marks their own entries as read.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface INotificationRepository
{
    /// <summary>
    /// Recipients are supplied alongside the notification, and no other method here adds recipients
    /// later.
    /// </summary>
    Task AddAsync(Notification notification, IReadOnlyCollection<Guid> recipientUserIds, CancellationToken cancellationToken = default);
    /// <summary>
    /// unreadOnly filters the listing, and offset and limit are optional nullable paging values.
    /// </summary>
    Task<IReadOnlyList<NotificationRecipient>> ListForUserAsync(
        Guid userId,
        bool unreadOnly,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task<NotificationRecipient?> GetRecipientAsync(Guid notificationId, Guid userId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Both mark methods return an int count and take the read time from the caller.
    /// </summary>
    Task<int> MarkReadAsync(Guid userId, IReadOnlyCollection<Guid> notificationIds, DateTime readAtUtc, CancellationToken cancellationToken = default);
    Task<int> MarkAllReadAsync(Guid userId, DateTime readAtUtc, CancellationToken cancellationToken = default);
    Task<int> CountUnreadAsync(Guid userId, CancellationToken cancellationToken = default);
}
