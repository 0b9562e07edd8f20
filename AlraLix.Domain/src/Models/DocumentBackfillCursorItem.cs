/*
 * Pairs an id with a creation timestamp as a backfill cursor position.
 */
namespace AlraLix.Domain.Models;

public sealed record DocumentBackfillCursorItem(Guid Id, DateTime CreatedAt);
