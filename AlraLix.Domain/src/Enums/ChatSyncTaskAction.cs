/*
 * Actions a chat sync task can perform, with SyncContext as the zero default.
 */
namespace AlraLix.Domain.Enums;

public enum ChatSyncTaskAction
{
	SyncContext = 0,
	ReconcileOrganizationAuthorization = 1
}
