/*
 * Roles a stored object plays in organization storage accounting, from durable object to
 * unreferenced residue.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStorageAccountingRole
{
    DurableObject,
    ActiveReservation,
    DerivedCache,
    DuplicateReference,
    PlatformOrAccountObject,
    UnreferencedResidue,
    NoDurableOutputExpected,
}
