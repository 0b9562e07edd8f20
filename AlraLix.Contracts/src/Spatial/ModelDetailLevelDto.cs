/*
 * Model detail levels, implicitly numbered zero to three, so reordering the members changes their
 * values.
 */
namespace AlraLix.Contracts.Spatial;

public enum ModelDetailLevelDto
{
    Low,
    Medium,
    High,
    Ultra
}
