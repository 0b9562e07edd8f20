/*
 * Sources that can activate billing for an organization, including Stripe and manual enterprise.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationBillingActivationSource
{
    SubscriptionRequired,
    StripeSubscription,
    ManualEnterprise,
    Grandfathered,
}
