/*
 * States of a Stripe trial claim: reserved or consumed.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStripeTrialClaimStatus
{
    Reserved,
    Consumed,
}
