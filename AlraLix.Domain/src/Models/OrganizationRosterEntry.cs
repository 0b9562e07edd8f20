/*
 * Roster kind, filter and sort enums without explicit values, so each member's value is its
 * declaration position counted from zero.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

public enum OrganizationRosterEntryKind
{
    Member,
    Invitation
}

public enum OrganizationRosterEntryKindFilter
{
    All,
    Members,
    Invitations
}

public enum OrganizationRosterSort
{
    NameAscending,
    NameDescending,
    CreatedAscending,
    CreatedDescending
}
