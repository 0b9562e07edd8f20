/*
 * Owner kinds, a user or an organization; User is zero and the default.
 */
namespace AlraLix.Contracts.Spatial;

public enum OwnerTypeDto
{
    User = 0,
    Org = 1
}
