/*
 * Chat provisioning states numbered from 1, so 0 matches no member.
 */
namespace AlraLix.Domain.Enums;

public enum ChatProvisioningStatus
{
	Pending = 1,
	Provisioned = 2,
	Failed = 3
}
