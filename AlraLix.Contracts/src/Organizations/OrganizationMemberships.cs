/*
 * Organization enums for member roles, the scope a permission assignment applies to, its value,
 * roster entry kinds and roster sort orders.
 */
namespace AlraLix.Contracts.Organizations;

/// <summary>
/// Owner is zero, so an unset OrgRole value reads as Owner.
/// </summary>
public enum OrgRole
{
    Owner = 0,
    Admin = 1,
    Manager = 2,
    Accountant = 3,
    User = 4,
    Worker = 5,
    Viewer = 6,
}

public enum OrganizationPermissionAssignmentScopeType
{
    Organization = 0,
    Cluster = 1,
    Location = 2,
}

public enum OrganizationPermissionAssignmentValue
{
    None = 0,
    Allow = 1,
    Read = 2,
    Write = 3,
}

public enum OrganizationRosterEntryKind
{
    Member = 0,
    Invitation = 1,
}

public enum OrganizationRosterSort
{
    NameAscending = 0,
    NameDescending = 1,
    CreatedAscending = 2,
    CreatedDescending = 3,
}
