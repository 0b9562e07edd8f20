/*
 * Billing activation states of an organization, from pending subscription to suspended or
 * grandfathered.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationBillingActivationState
{
    PendingSubscription,
    Active,
    BillingSuspended,
    GrandfatheredActive,
}
