/*
 * The level an operational limit applies to: Organization or Location.
 */
namespace AlraLix.Domain.Authorization;

public enum OperationalLimitScope
{
    Organization,
    Location,
}
