/*
 * Stores one received Stripe webhook event: its Stripe event, object and subscription ids, its
 * type, an optional organization and the event's creation time. It also tracks processing: status,
 * attempt count, when the entry becomes available, lease expiry, processed time and last error
 * code.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class StripeWebhookInboxEntry
{
    public Guid Id { get; set; }
    public string StripeEventId { get; set; } = string.Empty;
    public string EventType { get; set; } = string.Empty;
    public string? StripeObjectId { get; set; }
    public string? StripeSubscriptionId { get; set; }
    public Guid? OrganizationId { get; set; }
    public DateTime StripeCreatedAtUtc { get; set; }

    public StripeWebhookInboxStatus Status { get; set; }
    public int ProcessingAttempts { get; set; }
    public DateTime ReceivedAtUtc { get; set; }
    public DateTime AvailableAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? LeaseExpiresAtUtc { get; set; }
    public DateTime? ProcessedAtUtc { get; set; }
    public string? LastErrorCode { get; set; }
    public long ConcurrencyVersion { get; set; }
}
