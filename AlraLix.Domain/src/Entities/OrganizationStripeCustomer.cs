/*
 * Links one organization to a Stripe customer ID, with an optional billing email, a concurrency
 * version and the subscriptions held under that customer.
 */
namespace AlraLix.Domain.Entities;

/// <summary>Durable link from one organization to its Stripe customer.</summary>
public class OrganizationStripeCustomer
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string StripeCustomerId { get; set; } = string.Empty;
    public string? BillingEmail { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public long ConcurrencyVersion { get; set; }

    public Organization Organization { get; set; } = null!;
    public ICollection<OrganizationStripeSubscription> Subscriptions { get; set; } =
        new List<OrganizationStripeSubscription>();
}
