/*
 * Targets a storage item can be classified into: Document, Bundle, or internal non-billable.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStorageClassificationTarget
{
    Document,
    Bundle,
    InternalNonBillable,
}
