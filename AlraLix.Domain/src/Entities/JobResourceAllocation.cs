/*
 * An empty domain entity class; it declares no properties or methods.
 */
namespace AlraLix.Domain.Entities;

public class JobResourceAllocation
{
}
