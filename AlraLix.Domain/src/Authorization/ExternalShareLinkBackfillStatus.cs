/*
 * Lifecycle states for external share link backfill, from Pending to Ready, Blocked or
 * SkippedExpired.
 */
namespace AlraLix.Domain.Authorization;

public enum ExternalShareLinkBackfillStatus
{
    Pending,
    Running,
    Ready,
    Blocked,
    SkippedExpired,
}
