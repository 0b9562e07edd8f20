/*
 * Constant rules for the OrganizationOwner relation: not assignable or delegable, requires
 * step-up, at least one per organization.
 */
namespace AlraLix.Domain.Authorization;

public static class OrganizationOwnerRelation
{
    public const string Key = "OrganizationOwner";
    public const bool IsAssignable = false;
    public const bool IsDelegable = false;
    public const bool RequiresStepUp = true;
    public const bool RequiresAtLeastOnePerOrganization = true;
}
