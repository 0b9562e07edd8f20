/*
 * States of an organization storage reservation: active, committed, released, expired.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStorageReservationStatus
{
    Active,
    Committed,
    Released,
    Expired,
}
