/*
 * Entity levels a chat context can belong to, numbered from 1.
 */
namespace AlraLix.Domain.Enums;

public enum ChatEntityType
{
	Organization = 1,
	SpatialCluster = 2,
	SpatialLocation = 3
}
