/*
 * Whether a Stripe price binding is active or retired.
 */
namespace AlraLix.Domain.Authorization;

public enum StripePriceBindingStatus
{
    Active,
    Retired,
}
