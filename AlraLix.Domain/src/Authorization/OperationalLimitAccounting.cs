/*
 * Names what an operational limit counts: accepted jobs, durable bytes, or current resources, plus
 * active reservations.
 */
namespace AlraLix.Domain.Authorization;

public enum OperationalLimitAccounting
{
    AcceptedLogicalJobs,
    DurableBytesAndActiveReservations,
    CurrentDurableResourcesAndActiveReservations,
}
