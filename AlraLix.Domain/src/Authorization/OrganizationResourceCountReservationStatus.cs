/*
 * Lifecycle states of a resource count reservation held against an organization.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationResourceCountReservationStatus
{
    Active,
    Committed,
    Released,
    Expired,
}
