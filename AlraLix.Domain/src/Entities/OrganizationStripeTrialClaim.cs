/*
 * Records an organization's claim on a Stripe trial. It can be tied to the initiating user and a
 * checkout attempt, and holds a status, the reservation time, an optional reservation expiry, the
 * consumption time and a concurrency version.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

public class OrganizationStripeTrialClaim
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }
    public Organization Organization { get; set; } = null!;

    public Guid? InitiatingUserId { get; set; }
    public Guid? StripeCheckoutAttemptId { get; set; }
    public StripeCheckoutAttempt? CheckoutAttempt { get; set; }
    public OrganizationStripeTrialClaimStatus Status { get; set; }
    public DateTime ReservedAtUtc { get; set; }
    public DateTime? ReservationExpiresAtUtc { get; set; }
    public DateTime? ConsumedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }
}
