/*
 * Pairs a UTC timestamp with an event ID, with both checked on construction.
 */
namespace AlraLix.Domain.Repositories;

public sealed record PermissionAuditPageCursor
{
    public PermissionAuditPageCursor(DateTime occurredAtUtc, Guid eventId)
    {
        // A Local or Unspecified Kind, or Guid.Empty, throws, so every cursor holds a UTC time and
        // a real ID.
        if (occurredAtUtc.Kind != DateTimeKind.Utc || eventId == Guid.Empty)
        {
            throw new ArgumentException(
                "Permission audit cursor requires a UTC timestamp and event ID.");
        }

        OccurredAtUtc = occurredAtUtc;
        EventId = eventId;
    }

    public DateTime OccurredAtUtc { get; }

    public Guid EventId { get; }
}
