/*
 * Whether a permission's assignment values are binary or tiered.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionAssignmentValueFamily
{
    Binary,
    Tiered,
}
