/*
 * User roles with explicit values; Owner is zero and so is the default.
 */
namespace AlraLix.Domain.Enums;

public enum Role
{
    Owner = 0,
    Admin = 1,
    Manager = 2,
    Accountant = 3,
    User = 4,
    Worker = 5,
    Viewer = 6,
}
