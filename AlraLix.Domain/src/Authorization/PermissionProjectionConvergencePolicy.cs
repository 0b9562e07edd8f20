/*
 * Decides whether a projection surface must report a terminal receipt; search, chat realtime,
 * notification and directory do.
 */
using System.Collections.Frozen;

namespace AlraLix.Domain.Authorization;

public static class PermissionProjectionConvergencePolicy
{
    public static FrozenSet<PermissionProjectionSurface> TerminalReceiptSurfaces { get; } = new[]
    {
        PermissionProjectionSurface.Search,
        PermissionProjectionSurface.ChatRealtime,
        PermissionProjectionSurface.Notification,
        PermissionProjectionSurface.Directory
    }.ToFrozenSet();

    /// <summary>
    /// A value outside the enum, such as a cast integer, throws instead of returning false.
    /// </summary>
    public static bool RequiresTerminalReceipt(PermissionProjectionSurface surface)
        => Enum.IsDefined(surface) ? TerminalReceiptSurfaces.Contains(surface) : throw new ArgumentOutOfRangeException(nameof(surface));
}
