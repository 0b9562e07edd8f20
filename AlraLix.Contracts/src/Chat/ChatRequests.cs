/*
 * Chat entity kinds and provisioning states, numbered from one, so a zero value matches no member.
 */
namespace AlraLix.Contracts.Chat;

public enum ChatEntityTypeDto
{
    Organization = 1,
    SpatialCluster = 2,
    SpatialLocation = 3,
}

public enum ChatProvisioningStatusDto
{
    Pending = 1,
    Provisioned = 2,
    Failed = 3,
}
