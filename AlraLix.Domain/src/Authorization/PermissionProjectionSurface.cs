/*
 * Surfaces where permission results are applied, such as search, thumbnails and notifications.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionProjectionSurface
{
    Evaluator,
    AuthorizedQuery,
    ZipArchive,
    Thumbnail,
    Report,
    Search,
    ChatRealtime,
    Notification,
    Directory,
}
