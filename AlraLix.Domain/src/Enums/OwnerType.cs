/*
 * Whether an owner is a User (0) or an Org (1).
 */
namespace AlraLix.Domain.Enums;

public enum OwnerType
{
    User = 0,
    Org = 1,
}
