/*
 * Resource allocation states: Active (0) or Released (1).
 */
namespace AlraLix.Domain.Enums;

public enum ResourceAllocationStatus
{
    Active = 0,
    Released = 1,
}
