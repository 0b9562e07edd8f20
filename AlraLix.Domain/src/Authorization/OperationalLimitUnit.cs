/*
 * Unit of an operational limit value: a count or bytes.
 */
namespace AlraLix.Domain.Authorization;

public enum OperationalLimitUnit
{
    Count,
    Bytes,
}
