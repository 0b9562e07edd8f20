/*
 * States of a Stripe checkout attempt, from pending to completed, expired or failed.
 */
namespace AlraLix.Domain.Authorization;

public enum StripeCheckoutAttemptStatus
{
    Pending,
    SessionCreated,
    Completed,
    Expired,
    Failed,
}
