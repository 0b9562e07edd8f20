/*
 * Kinds of ceiling a capability can carry: none, binary, or tiered.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionCeilingType
{
    None,
    Binary,
    Tiered,
}
